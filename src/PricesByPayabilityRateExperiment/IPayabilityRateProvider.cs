/*
 * Declares a rate lookup whose outcome arrives only through events: a rate group string on
 * success, or a parameterless failure notice.
 */
namespace Toggling.Experiments.PricesByPayabilityRateExperiment {
    public interface IPayabilityRateProvider {

        event PayabilityRateEventHandler RateDetermined;
        event PayabilityRateFailEventHandler RateDeterminationFailed;

        void DetermineRateAsync ();
    }

    public delegate void PayabilityRateEventHandler (string rateGroup);
    public delegate void PayabilityRateFailEventHandler ();
}
