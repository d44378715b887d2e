using RENNONOR.Core.Analytics;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Halo.Settings
{
    /// <summary>
    /// The product TX state
    /// </summary>
    public class TXStateSetting : ProductSetting, IAnalyticSetting
    {
        public TX_STATE State { get; private set; }

        /// <param name="state">A TX state</param>
        public TXStateSetting(TX_STATE state)
        {
            State = state;
        }


        public override bool Equals(object another)
        {
            if (another is TXStateSetting setting)
            {
                // Only the enum value is compared; a subclass with the same state counts as equal.
                return State == setting.State;
            }

            return false;
        }

        public override int GetHashCode()
        {
            return (byte)State;
        }


        public override string ToString()
        {
            return $@"<{GetType().Name}>: State: {State}";
        }


        //
        // IAnalyticSetting Implementation
        //
        public string AnalyticLogValue => State.ToString();

        public virtual bool BroadcastAnalyticValue => true;
    }
}
