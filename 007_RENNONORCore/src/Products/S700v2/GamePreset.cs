namespace RENNONOR.Core.Products.S700v2
{
    /// <summary>
    /// A game preset is either a fixed mode or CUSTOM carrying its own CustomEQ; for fixed modes
    /// CustomEQ is null.
    /// </summary>
    public class GamePreset
    {
        public GAME_PRESET_MODE Mode { get; set; }

        public CustomEQ CustomEQ { get; set; }

        public GamePreset (GAME_PRESET_MODE mode)
        {
            this.Mode = mode;
            this.CustomEQ = null;
        }

        public GamePreset (CustomEQ customEQ)
        {
            this.Mode = GAME_PRESET_MODE.CUSTOM;
            this.CustomEQ = customEQ;
        }

        GamePreset () { }

        public override bool Equals (object another)
        {
            var equalized = another as GamePreset;

            // Returns false for null or for any object that is not a GamePreset.
            if (equalized == null) return false;

            if (this.Mode == GAME_PRESET_MODE.CUSTOM &&
                equalized.Mode == GAME_PRESET_MODE.CUSTOM)
            {
                // Notice: This technically isn't valid, we'd need to
                // implement GetHashCode, equality operators... But that would
                // lead to hash collisions and we'd really should need to implement something
                // far more complex.
                return this.CustomEQ == equalized.CustomEQ;
            }

            // Non-custom presets compare by Mode only, and a CUSTOM preset never equals a fixed
            // one.
            return this.Mode == equalized.Mode;
        }

        public override int GetHashCode ()
        {
            // Hash comes from the Mode only, so equal presets always hash the same.
            return this.Mode.GetHashCode ();
        }

        public override string ToString ()
        {
            return string.Format ("<{0}>: Mode: {1}, CustomEQ: {2}", this.GetType ().Name, this.Mode, this.CustomEQ);
        }
    }
}
