using System;
using System.Windows.Forms;

using MimeRia.Infrastructure.Interface.Services;
using MimeRia.Infrastructure.bribeLioSharedServices.SFT;
using FenvaZaService;

namespace MimeRia.Infrastructure.Library{
	/// <summary>
	/// BundlePanelMappingUtil is used for handling mapping and renaming panels.
	/// </summary>
	public class BundlePanelMappingUtil : MappingUtilBase{
		
		/// <summary>
		/// Retrieves singleton of BundlePanelMappingUtil.
		/// </summary>
		/// <returns>BundlePanelMappingUtil Object.</returns>
		public static BundlePanelMappingUtil GetInstance(){
			// The nested class's static constructor runs only on first access, so the instance is
			// created lazily and once, with the CLR's type-initialisation lock making that
			// thread-safe.
			return NestedInstance.INSTANCE;
		}

		// Accessors.
	    public ICutConfigService ConfigServive { get { return cf; } set { cf = value; } }
		/// <summary>
		/// Write-only; it stores into pMaxValueKey, declared in MappingUtilBase.
		/// </summary>
		public int MaxNumber { set { pMaxValueKey = value; } }

		#region NestedClasses

		////////////////////////////////////////////////////////////////////////////////
		// Nested Private classes.
		private class NestedInstance{
			
			//Instance of the mapping util.
			public static readonly BundlePanelMappingUtil INSTANCE;
        
			//Static ctor for creating the instance.
			static NestedInstance() { INSTANCE = new BundlePanelMappingUtil(); }
		}
		#endregion
	}
}
