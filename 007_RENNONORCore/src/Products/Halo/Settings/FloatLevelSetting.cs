using System;
using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Abstract class for setting levels where the respective value is represented
	/// as float.
	/// </summary>
	public abstract class FloatLevelSetting : Products.Settings.ProductSetting, IFloatAnalyticSetting
	{
		/// <summary>
		/// Accepted range setting is inside. Defined in relation to max level.
		/// </summary>
		public float Range => 0.05f;

		/// <summary>
		/// MinLevel is not used in any conversion here.
		/// </summary>
		public virtual byte MinLevel => 0;
		
		public virtual byte MaxLevel => 100;

		/// <summary>
		/// Device units, where MaxLevel is full scale.
		/// </summary>
		public virtual byte SerializedLevel { get; protected set; }

		public virtual float Level
		{
			// Converts device units to a fraction. For example, 50 of 100 is 0.5.
			get => ((float)SerializedLevel / MaxLevel);
			
			// Scales and rounds the value to a byte. For example, 0.5 gives 50. Convert.ToByte
			// throws for results below 0 or above 255.
			protected set => SerializedLevel = Convert.ToByte(value * MaxLevel);
		}

		/// <summary>
		/// Needs the same runtime type. The other level must fall within Range of this one, with
		/// both bounds included.
		/// </summary>
		public virtual bool EqualsRange(object another)
		{
			if (another == null || !GetType().Equals(another.GetType()))
				return false;
			
			// Range is in the same fractional units as Level.
			var min = Level - Range;
			var max = Level + Range;
			if(min <= ((FloatLevelSetting)another).Level && 
			   ((FloatLevelSetting)another).Level <= max)
				return true;
			return false;
		}

		public string AnalyticLogValue => Level.ToString();

		/// <summary>
		/// Analytics receives the fraction, not the byte.
		/// </summary>
		public object AnalyticValue => Level;

		public virtual bool BroadcastAnalyticValue => true;
	}
}
