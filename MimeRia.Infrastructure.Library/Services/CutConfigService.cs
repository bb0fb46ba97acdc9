#region Includes

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;

using Infragistics.Practices.CompositeUI.WinForms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

using MimeRia.Infrastructure.Interface;
using MimeRia.Infrastructure.Interface.BusinessEntities;
using MimeRia.Infrastructure.Interface.Constants;
using MimeRia.Infrastructure.Interface.Services;
using MimeRia.Infrastructure.Library;
using MimeRia.Infrastructure.Library.Helper;
using MimeRia.Infrastructure.bribeLioSharedServices;
using MimeRia.Infrastructure.bribeLioSharedServices.Helper;
using MimeRia.Infrastructure.bribeLioSharedServices.SFT;

using MimeRia.Infrastructure.PersistenceManager.ConfigManager;

#endregion

namespace MimeRia.Infrastructure.Library.Services
{
	/// <summary>
	/// Serves per-user settings. newConfigvalues holds the stored values. list caches one editable
	/// entry per definition in Configs.ISFT. Whenever newConfigvalues is replaced, list is set to
	/// null so the next lookup rebuilds it from the new values.
	/// </summary>
	public class CutConfigService : bribeLioBusinessService, ICutConfigService
	{
		#region Attributes

		/// <summary>
		/// Static, so validation runs once per process, not once per instance. ValidateConfig sets
		/// it before calling the validator, so a nested call made with this instance does not
		/// validate again.
		/// </summary>
		protected static bool isvalidateConfig = false;

		protected ConfigValues newConfigvalues = null;
		protected ConfigValues oldConfigValues = null;
		protected ArrayList configChanges = null;

		private BindingList<CutConfigValue> list = null;

        private ConfigPersistenceManager persistenceManager = new ConfigPersistenceManager();

		#endregion

		public CutConfigService()
		{
			// load 1st time
			Load();
		}

		/// <summary>
		/// Reloads through the shared facade and drops the cached list. Validation still runs only
		/// on the first Load in the process.
		/// </summary>
		public void Load()
		{
			ConfigValueFacade cvf = ConfigValueFacade.GetInstance();
			cvf.LoadConfig();
			newConfigvalues = cvf.NewRootConfigValue;
			configChanges = cvf.ConfigChanges;
			list = null;
			ValidateConfig();
		}

		/// <summary>
		/// Get all configs loaded in memory.
		/// </summary>
		public BindingList<CutConfigValue> GetAllConfigs()
		{
			// Rebuilds the cache in definition order. The default is the definition's Tag, or
			// empty when Tag is null. A definition with no stored value gets an empty string.
			list = new BindingList<CutConfigValue>();

			foreach (SFTPrototype sftConfig in Configs.ISFT)
			{
				CutConfigValue cVal = new CutConfigValue();

				cVal.NewName = sftConfig.Name;
				cVal.NewDefaultValue = (sftConfig.Tag == null ? string.Empty : sftConfig.Tag.ToString());

				cVal.NewValue = GetValueFromNewConfig(sftConfig.Name);
				list.Add(cVal);
			}

			return list;
		}

		/// <summary>
		/// Returns a specific cofig by its key.
		/// </summary>
		public CutConfigValue GetConfigValue(string key)
		{
			// Builds the cache lazily on first lookup.
			if (list == null)
			{
				GetAllConfigs();
			}
			foreach (CutConfigValue item in list)
			{
				// Exact "True"/"False" are lowercased in place on every item scanned before the
				// match, not only the one returned. "TRUE" is left as is. The first entry with the
				// key wins; null when none matches.
				if (item.NewValue == "True" || item.NewValue == "False")
				{
					item.NewValue = item.NewValue.ToLower();
				}
				if (item.NewName == key)
				{
					return item;
				}
			}
			return null;
		}
		/// <summary>
		/// Validates the Config with the default NEW ROOT CONFIG
		/// </summary>
		public void ValidateConfig()
		{
			// Only the first call in the process reaches the validator.
			if (!isvalidateConfig)
			{
				isvalidateConfig = true;
					ConfigValidator.ValidateConfig(this);
			}
		}
		/// <summary>
		/// Save all the config changes.
		/// </summary>
		public UpdateResult SaveAllConfigs()
		{
			UpdateResult result = new UpdateResult();

			try
			{
				result.Result = true;

				if (newConfigvalues != null)
				{
					// Stored keys with no matching definition keep their stored value unchanged.
					foreach (ConfigValueNew newConfigValue in newConfigvalues)
					{
						CutConfigValue cutConfigValue = GetConfigValue(newConfigValue.Key);
						if (cutConfigValue != null)
						{
							newConfigValue.Value = cutConfigValue.NewValue;
							// Booleans are stored lowercase whatever their case, e.g. "TRUE"
							// becomes "true"; a null value is stored as it is.
							if (newConfigValue.Value != null && (newConfigValue.Value.ToUpper() == "TRUE" || newConfigValue.Value.ToUpper() == "FALSE"))
							{
								newConfigValue.Value = newConfigValue.Value.ToLower();
							}
						}
					}

					// The whole set is serialized and written as the current user's config. When
					// newConfigvalues is null nothing is written and the result stays true.
					string val = bribeLioSerializeHelper.SerializeToXml(SerializeMode.Xml, newConfigvalues);
                    ConfigPersistenceManager cpm = new ConfigPersistenceManager();
                    cpm.SetCurrentUserConfig(val);
				}
			}
			catch (Exception Ex)
			{
				// Any exception becomes Result false with the message prefixed by "Save Failed: ".
				result.Result = false;
				result.Message = "Save Failed: " + Ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Resets each listed key to its definition default, then saves the full set.
		/// </summary>
		public UpdateResult SaveDefaultConfigs(ArrayList appendedkeysList)
		{
			UpdateResult result = new UpdateResult();

			try
			{
				result.Result = true;

				foreach (string key in appendedkeysList)
				{
					CutConfigValue cutConfigValue = GetConfigValue(key);

					SFTPrototype sftConfig = GetSFT(key);

					// Keys with no definition or no cached entry are skipped.
					if ((sftConfig != null) && (cutConfigValue != null))
					{
						cutConfigValue.NewValue = (sftConfig.Tag == null ? string.Empty : sftConfig.Tag.ToString());
					}
				}
				result = SaveAllConfigs();
			}
			catch (Exception Ex)
			{
				result.Result = false;
				result.Message = "Save Failed: " + Ex.Message;
			}
			return result;
		}
		/// <summary>
		/// returns the config definition based on the Key
		/// </summary>
		private SFTPrototype GetSFT(string key)
		{
			foreach (SFTPrototype sftConfig in Configs.ISFT)
			{
				if (sftConfig.Name == key)
				{
					return sftConfig;
				}
			}
			// No definition has this name.
			return null;
		}

		/// <summary>
		/// Builds the settings file path in the startup folder, e.g.
		/// "&lt;startup&gt;\SolteLio3.2.Settings.Config".
		/// </summary>
		public string NewPath()
		{
			string computerName = "SolteLio3.2";   // Need to change if changing computer name
			string configRootFilename = @"Settings.Config";  // Need to change if changing branch

			string envName = computerName + "." + configRootFilename;

			return Application.StartupPath + @"\" + envName;
		}

        /// <summary>
        /// Gets the Product Series
        /// </summary>
        /// <returns>A DataSet of Product SeriesS</returns>
        public DataSet GetProductSeriesValue()
        {
            return persistenceManager.GetProductSeriesValue();
        }

        /// <summary>
        /// Gets the product's unit size
        /// </summary>
        /// <param name="productID">Product ID</param>
        /// <returns>Product's unit size</returns>
        public int GetUnitSize(string productID)
        {
            return persistenceManager.GetProductUnitSize(productID);
        }

        /// <summary>
        /// Saves the Product Series Changes
        /// </summary>
        /// <param name="ds">DataSet of Product Series</param>
        /// <returns>UpdateResult is true, when save is successful.
        ///     False, otherwise</returns>
        public UpdateResult SaveProductSeriesValue(DataSet ds)
        {
            return persistenceManager.SaveProductSeriesValue(ds);
        }
        

        /// <summary>
        /// Gets the Product Dimension
        /// </summary>
        /// <param name="productID">Product ID</param>
        /// <returns>A string representing Product Dimension</returns>
        public string GetProductDimension(string productID)
        {
            return persistenceManager.GetProductDimension(productID);
        }

        /// <summary>
        /// Gets the default Product Dimension
        /// </summary>
        /// <param name="productID">Product ID</param>
        /// <returns>A string representing the default Product Dimension</returns>
        public string GetDefaultProductDimension(string productID)
        {
            return persistenceManager.GetDefaultProductDimension(productID);
        }

        /// <summary>
        /// Saves the Product Dimension
        /// </summary>
        /// <param name="productID">Product ID</param>
        /// <param name="newDimension">New Product Dimension</param>
        /// <returns>UpdateResult is true, when save is successful.
        ///     False, otherwise</returns>
        public UpdateResult SaveProductDimension(string productID, string newDimension)
        {
            return persistenceManager.SaveProductDimension(productID, newDimension);
        }



        /// <summary>
        /// Gets the Product DefaultBlockingPanelOption
        /// </summary>
        /// <param name="productGroupingID">ProductGrouping ID</param>
        /// <returns>A boolean representing Product DefaultBlockingPanelOption</returns>
        public bool GetProductDefaultBlockingPanelOption(int productGroupingID)
        {
            return persistenceManager.GetProductDefaultBlockingPanelOption(productGroupingID);
        }


        /// <summary>
        /// Gets the Product BlockingPanelOption
        /// </summary>
        /// <param name="productGroupingID">ProductGrouping ID</param>
        /// <returns>A boolean representing Product BlockingPanelOption</returns>
        public bool GetProductBlockingPanelOption(int productGroupingID)
        {
            return persistenceManager.GetProductBlockingPanelOption(productGroupingID);
        }

        /// <summary>
        /// Gets a collection of ConfigValueChange objects
        /// </summary>
        public ArrayList GetConfigChanges()
        {
            return configChanges;
        }

        /// <summary>
        /// Saves the Product DefaultBlockingPanelOption
        /// </summary>
        /// <param name="productGroupingID">ProductGrouping ID</param>
        /// <param name="newDefaultBlockingPanelOption">New DefaultBlockingPanelOption</param>
        /// <returns>UpdateResult is true, when save is successful.
        ///     False, otherwise</returns>
        public UpdateResult SaveProductDefaultBlockingPanelOption(int productGroupingID, bool newDefaultBlockingPanelOption)
        {
            return persistenceManager.SaveProductDefaultBlockingPanelOption(productGroupingID, newDefaultBlockingPanelOption);
        }

        /// <summary>
        /// Gets the ProductID, Product Unit Sizes and the product's blocking panel options.
        /// </summary>
        /// <returns>Returns a data set containing product IDs, unit sizes, and blocking panel options</returns>
        public DataSet GetProductUnitSizeANDBlockingPanels()
        {
            return persistenceManager.GetProductUnitSizeANDBlockingPanels();
        }

        /// <summary>
        /// Gets the config validation data
        /// </summary>
        /// <returns>Returns a data set containing config values</returns>
        public DataSet GetConfigValidation()
        {
            return persistenceManager.GetConfigValidation();
        }

        /// <summary>
        /// Returns the first stored value with this key. "&amp;quot;" entities are turned back into
        /// double quotes. Empty string when there is no set or no such key; a stored null is
        /// returned as null.
        /// </summary>
        protected string GetValueFromNewConfig(string Name)
        {
            if (newConfigvalues != null)
		    {
			    foreach (ConfigValueNew newConfigValue in newConfigvalues)
			    {
				    if (newConfigValue.Key == Name)
				    {
					    if (newConfigValue.Value != null && newConfigValue.Value.Contains("&quot;"))
						    return newConfigValue.Value.Replace("&quot;", "\"");
					
                        return newConfigValue.Value;
				    }
			    }
		    }
		    return string.Empty;
        }

		/// <summary>
		/// Setting this drops the cached list, so lookups and saves use the new values; the facade
		/// is not updated.
		/// </summary>
		public ConfigValues CurrentConfigValues
		{
            get 
            { 
                return newConfigvalues; 
            }

            set
            {
                newConfigvalues = value;
                list = null;
            }
		}

        public ConfigValues OldConfigValues
        {
            get
            {
                return oldConfigValues;
            }
            set
            {
                oldConfigValues = value;
            }
        }

        /// <summary>
        /// Gets the ProductGrouping ID for a specified product
        /// </summary>
        /// <param name="productID">product ID</param>
        /// <returns>Returns ProductGrouping ID</returns>
        public string GetProductGroupingIDForProduct(string productID)
        {
            return persistenceManager.GetProductGroupingIDForProduct(productID);
        }

        /// <summary>
        /// Get current logged in user configValues and convert them into a ConfigValues object
        /// </summary>
        public void RestoreConfigValues()
        {
            XmlDataDocument xmlDataDocument = persistenceManager.GetCurrentUserConfig();
            // Reloads the saved user config and synchronizes it with the root definitions. The
            // facade then gets the same object so other readers see it, and the cache is dropped.
            newConfigvalues = ConfigUtil.SynchronizeXMLDataDocumentWithNewRootConfigValue(xmlDataDocument);
            ConfigValueFacade.GetInstance().NewRootConfigValue = newConfigvalues;
            list = null;
        }

        /// <summary>
        /// Sets the current config values from an imported config values.
        /// </summary>
        /// <param name="importedConfigValues">Imported config values</param>
        public void SetImportedConfigValues(ConfigValues importedConfigValues)
        {
            // The imported object itself is shared with the facade, and the cache is dropped so
            // lookups reflect it.
            newConfigvalues = importedConfigValues;
	        ConfigValueFacade.GetInstance().NewRootConfigValue = newConfigvalues;
            list = null;
        }
    }
}
