/*
 * Declares string key-value persistence: save a value, load it, and check whether a key exists.
 */
namespace Toggling.Experiments
{
    public interface IVariantStorage
    {
        void Save(string key, string value);
        string Load(string key);
        bool ValueExists(string key);
    }
}
