/*
 * Declares two-way conversion between a variant value and a string; parsing reports success
 * through its bool result.
 */
namespace Toggling.Experiments
{
    public interface IVariantsStringConverter<TVariant>
    {
        string ToString(TVariant value);
        bool TryParseString(string value, out TVariant result);
    }
}
