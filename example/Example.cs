/*
 * Stores the first argument as a price experiment's variant, reads it back through a converter,
 * then awaits the rate group built from the second argument. Key source, storage, converter and
 * rate provider are in-memory implementations of the library interfaces.
 */
#:project ../src/Toggling.Experiments.csproj
#:property Nullable=disable
// A caller's part: the classes below are a caller's in-memory stand-ins for its own storage and rate source.
using Toggling.Experiments;
using Toggling.Experiments.PricesByPayabilityRateExperiment;

IStorageKeyProvider keyProvider = new TypeNameKeyProvider();
IVariantStorage storage = new DictionaryStorage();
IVariantsStringConverter<PriceVariant> converter = new PriceVariantConverter();
IPayabilityRateProvider rateProvider = new ArgumentRateProvider(args[1]);

var key = keyProvider.GetKey(typeof(PricesExperiment));
Console.WriteLine($"key: {key}, assigned: {storage.ValueExists(key)}");
storage.Save(key, args[0]);
// Text that doesn't parse as a variant name, such as "Gold" or a bare number, yields Base instead.
var variant = storage.ValueExists(key) && converter.TryParseString(storage.Load(key), out var stored)
    ? stored
    : PriceVariant.Base;
Console.WriteLine($"variant read back: {converter.ToString(variant)}");

// Turns the provider's callbacks into an awaitable result; the event that fires sets it.
var outcome = new TaskCompletionSource<string>();
rateProvider.RateDetermined += rateGroup => outcome.SetResult($"rate group: {rateGroup}");
rateProvider.RateDeterminationFailed += () => outcome.SetResult("rate group not determined");
rateProvider.DetermineRateAsync();
Console.WriteLine(await outcome.Task);

class PricesExperiment
{
}

enum PriceVariant { Base, Discounted, Premium }

class TypeNameKeyProvider : IStorageKeyProvider
{
    public string GetKey(Type experiment) => experiment.Name;
}

class DictionaryStorage : IVariantStorage
{
    readonly Dictionary<string, string> values = new();

    public void Save(string key, string value) => values[key] = value;
    /// <summary>
    /// Throws for an unknown key, so reads are guarded by ValueExists.
    /// </summary>
    public string Load(string key) => values[key];
    public bool ValueExists(string key) => values.ContainsKey(key);
}

class PriceVariantConverter : IVariantsStringConverter<PriceVariant>
{
    public string ToString(PriceVariant value) => value.ToString();
    /// <summary>
    /// Enum.TryParse accepts numeric text, so "1" would become Discounted; the name check in
    /// IsDefined rejects it.
    /// </summary>
    public bool TryParseString(string value, out PriceVariant result) =>
        Enum.TryParse(value, out result) && Enum.IsDefined(typeof(PriceVariant), value);
}

class ArgumentRateProvider(string rateGroup) : IPayabilityRateProvider
{
    public event PayabilityRateEventHandler RateDetermined;
    public event PayabilityRateFailEventHandler RateDeterminationFailed;

    /// <summary>
    /// Returns at once; the event is raised later on a thread-pool thread.
    /// </summary>
    public void DetermineRateAsync() => Task.Run(() =>
    {
        // An empty group counts as a failure.
        if (rateGroup == "")
            RateDeterminationFailed?.Invoke();
        else
            RateDetermined?.Invoke(rateGroup);
    });
}
