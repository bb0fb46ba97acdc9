using System;
using System.Collections;
using MimeRia.Infrastructure.Interface.BusinessEntities;

namespace MimeRia.Infrastructure.Library {
	/// <summary>
	/// This class defines rules for sorting ConfigValues.
	/// </summary>
	public class ConfigValueComparer : IComparer {
		/// <summary>
		/// Private so callers go through GetInstance, which returns a new comparer on every call.
		/// </summary>
		private ConfigValueComparer() {
		}
		public static ConfigValueComparer GetInstance() {
			return new ConfigValueComparer();
		}

		// Object Methods
		public int Compare(object x, object y) {
			// Ordinal by Key through string.CompareTo; both arguments must be ConfigValue or the
			// cast throws, and a null Key on x throws.
			return ((ConfigValue) x).Key.CompareTo(((ConfigValue) y).Key);
		}
	}
}
