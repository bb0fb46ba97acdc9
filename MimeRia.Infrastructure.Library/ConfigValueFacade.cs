using System;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Collections;
using System.Security;

using MimeRia.Infrastructure.Interface.BusinessEntities;
using MimeRia.Infrastructure.Interface.Constants;
using MimeRia.Infrastructure.bribeLioSharedServices.SFT;
using MimeRia.Infrastructure.PersistenceManager.ConfigManager;
using MimeRia.Infrastructure.Library.Helper;
using System.Collections.Generic;
using System.Windows.Forms;
using MimeRia.Infrastructure.bribeLioSharedServices;


namespace MimeRia.Infrastructure.Library {
	/// <summary>
	/// This class is a facade for accessing configuration values.
	/// </summary>
	public class ConfigValueFacade {
		////////////////////////////////////////////////////////////////////////
		// properties
		public ConfigValue RootConfigValue; // This is the actual storage structure
		/// <summary>
		/// Flat list filled from dataDocument at the end of LoadConfig and by
		/// SynchronizeXMLDataDocumentWithNewRootConfigValue; GetConfigValue reads only this.
		/// </summary>
		public ConfigValues NewRootConfigValue; // This is the transition structure that VELMENEX will start relying on.

		// Schema syntax
		public const string SECTION_NAME = "<Settings>";
		/// <summary>
		/// Separates levels of a FullPathKey, e.g. "Root|A|B" for child B of A under the root.
		/// </summary>
		public const string DELIMITER    = "|";
		public const string ROOT_KEY     = "Root";
		
		// XML Serializer
		private XmlSerializer _xmlSerializer;
		private XmlSerializer _newxmlSerializer;

		private XmlDataDocument dataDocument;

		public XmlDataDocument DataDocument { get { return this.dataDocument; } set { this.dataDocument = value; } }

		public string TJOptiFab_Settings_Config = "TJOptiFab.Settings.Config";
		public string TJOptiFab_3_2_Settings_Config = "TJOptiFab3.2.Settings.Config";
		XmlDocument xmlDoc = new XmlDocument();
		StringBuilder defaultXml = new StringBuilder();

		//////////////////////////////////////////////////////////////////////////
		// Constructors
		private ConfigValueFacade() {
			// RootConfigValue must exist before LoadConfig, which may deserialize over it or save
			// it.
			BuildRoot();

			_xmlSerializer = new XmlSerializer(typeof(ConfigValue));
			_newxmlSerializer = new XmlSerializer(typeof(ConfigValues));
			// Incremented once per construction; with the nested singleton it stays at 1 unless
			// construction is repeated.
			ConstructorCount++;

			// Called this here to make sure that the config is loaded and ready when needed.  Performance
			// is hit once here so that the rest of the app doesn't have to address this.
			LoadConfig();
		}

		// Static Gets Methods
		public static ConfigValueFacade GetInstance() {
			return NestedInstance.INSTANCE;
		}

		public delegate void RefreshGlobalSetting_Delegate();
		public void RefreshAllGlobalSetting()
		{
			if (this.refreshGlobalSetting!=null)
			{
				// DynamicInvoke with a null argument array matches the parameterless delegate.
				refreshGlobalSetting.DynamicInvoke(null);
			}
		}

		private RefreshGlobalSetting_Delegate refreshGlobalSetting;
		public RefreshGlobalSetting_Delegate RefreshGlobalSetting
		{
			set { this.refreshGlobalSetting = value;}
		}

		#region NestedClasses

		////////////////////////////////////////////////////////////////////////////////
		// Nested Private classes.
		private class NestedInstance {
			
			// instance of the configvalue facade
			internal static readonly ConfigValueFacade INSTANCE;
        
			// static ctor for creating the instance
			static NestedInstance() { INSTANCE = new ConfigValueFacade(); }
		}
		#endregion

		#region Member variables
		////////////////////////////////////////////////////////////////////////
		// Member variables

		private ArrayList configChanges = new ArrayList();
		public ArrayList ConfigChanges { get { return this.configChanges; } }
		public static int ConstructorCount = 0;

		#endregion


		////////////////////////////////////////////////////////////////////////
		// Public Methods

		// Call to reload the config from the database and repopulate values.
		public bool LoadConfig() {

			ConfigPersistenceManager cpm = new ConfigPersistenceManager();
			// A SaveConfig before this call leaves the tree's entries here; the defaults are built
			// afresh.
			this.defaultXml = new StringBuilder();

			// A null document means the central store has nothing for this user, which triggers
			// the local-file fallback below.
			this.dataDocument = cpm.GetCurrentUserConfig() ;

			#region Populate the in-memory xml dictionary
			// at this point all configvalues are "loaded" but empty.  Populate them now
			if (this.dataDocument == null)
			{
				// Precedence: the 3.2 file first, then the older settings file, then built-in
				// defaults.
				if (File.Exists(TJOptiFab_3_2_SettingFile())== false)
				{
					if (File.Exists(OptifabSettingConfig()) == false)
					{
						PopulateDefaults();
					}
					else if (File.Exists(OptifabSettingConfig()) == true)
					{
						using (StreamReader streamReader = new StreamReader(OptifabSettingConfig())) {
							// Legacy file path: the tree is deserialized and then written back by
							// SaveConfig, which also overwrites defaultXml with the tree's entries.
							RootConfigValue = (ConfigValue)this._xmlSerializer.Deserialize(streamReader);
						}

						// Save new file
						SaveConfig();
					}
				}
				else
				{
					FileInfo f = new FileInfo(TJOptiFab_3_2_SettingFile());
					using (StreamReader sr = f.OpenText())
					{ 
						// The 3.2 file's raw text becomes defaultXml, parsed just below as the
						// user's config.
						this.defaultXml = new StringBuilder(sr.ReadToEnd());
					}
				}

				// Get the config from the file
                string xmlstring = defaultXml.ToString();
				// The xml string here is the defaults, the legacy tree's entries or the 3.2 file
				// text, depending on which branch ran.
				this.dataDocument = cpm.GetCurrentUserConfigFromString(xmlstring);

				// One way synchronization, insert some specific settings, remove something and update default value
				this.defaultXml = new StringBuilder();
				// defaultXml was cleared first because PopulateDefaults appends; without the reset
				// the prototype defaults would be concatenated onto the previous XML.
				PopulateDefaults();

				cpm.SynchronizeUserSettingDefaultValues(defaultXml.ToString(), this.dataDocument);
				cpm.SetCurrentUserConfig(this.dataDocument.InnerXml);
				// Cleared again so the check below rebuilds the defaults for the final merge.
				this.defaultXml = new StringBuilder();
			}

			// Also covers the case where the store returned a document and the block above was
			// skipped.
			if (defaultXml.Length == 0) {
			    PopulateDefaults();
			}

            // Convert the xml to a strongly typed dataset for synchronization with the database settings
            ConfigXmlValues cxv = new ConfigXmlValues();
            XmlDataDocument xmlDataDocument = new XmlDataDocument(cxv);
            // The defaults come first as src: their key set wins, and the user's stored values are
            // copied onto matching keys.
            xmlDataDocument.LoadXml(defaultXml.ToString());

            // Sync: Remove discontinued setting and add new ones
            xmlDataDocument = ConfigUtil.SynchronizeXmlDoc(xmlDataDocument, this.dataDocument);
			this.dataDocument = xmlDataDocument;

			// The merged document is written back, so keys removed from the prototype list also
			// vanish from the store.
			cpm.SetCurrentUserConfig(this.dataDocument.InnerXml);

    		using(StringReader reader = new StringReader(this.dataDocument.InnerXml))
    		{
				// NewRootConfigValue is rebuilt only from the merged XML, so it matches what was
				// just saved.
				this.NewRootConfigValue = (ConfigValues)this._newxmlSerializer.Deserialize(reader);
    		}
			#endregion

			return true;
		}

		public void SynchronizeXMLDataDocumentWithNewRootConfigValue()
		{
			using(StringReader reader = new StringReader(this.dataDocument.InnerXml))
			{
				this.NewRootConfigValue = (ConfigValues)this._newxmlSerializer.Deserialize(reader);
			}
		}



		/// <summary>
		/// Appends without clearing; callers must reset defaultXml first or the output holds two
		/// root elements.
		/// </summary>
		private void PopulateDefaults() {
			// Populate from Constants file
			defaultXml.Append("<ConfigValues>\n");
				SaveDefaultConfigXml();
			defaultXml.Append("</ConfigValues>\n");
		}

		private bool SaveDefaultConfigXml() 
		{
			// config must be loaded at this point
			IEnumerator ie = Configs.ISFT.Enumerator();
			while (ie.MoveNext()) 
			{
				defaultXml.Append("<ConfigValue>\n");

				SFTPrototype sftprototype = (SFTPrototype)ie.Current;
				// Name and Tag are escaped, so a value containing "<" or "&" stays text.
				defaultXml.Append("<Key>" + SecurityElement.Escape(sftprototype.Name) + "</Key>\n");
				defaultXml.Append("<Value>" + SecurityElement.Escape(Convert.ToString(sftprototype.Tag)) + "</Value>\n");
				// Value and DefaultValue both start as the prototype's Tag.
				defaultXml.Append("<DefaultValue>" + SecurityElement.Escape(Convert.ToString(sftprototype.Tag)) + "</DefaultValue>\n");

				defaultXml.Append("</ConfigValue>\n");
			}

			return true;
		}


		public bool SaveConfigXml(ConfigValue parentConfig) 
		{
			// config must be loaded at this point
			foreach(ConfigValue configValue in parentConfig.Children) {

				defaultXml.Append("<ConfigValue>\n");

				// Find correct name
				IEnumerator ie = Configs.ISFT.Enumerator();
				while (ie.MoveNext()) {
					SFTPrototype sftprototype = (SFTPrototype)ie.Current;
					// No break, so every prototype whose Description matches appends its own Key;
					// with no match the entry has no Key element.
					if (sftprototype.Description == configValue.FullPathKey)
					{
						defaultXml.Append("<Key>" + SecurityElement.Escape(sftprototype.Name) + "</Key>\n");
					} // END if description
				} // END while enumerator

				// ExportAttribute.SQLValueNames require the value to be 'true or false' (LOWER CASE)
				// Mimeria code is auto-converting it to 'True or False'
				if ((configValue.Value == "True") || (configValue.Value ==  "False")) 
				{
					// Only the exact spellings "True" and "False" are lowered; the stored value is
					// changed in place, not just in the XML.
					configValue.Value = configValue.Value.ToLower();
				}


				defaultXml.Append("<Value>" + SecurityElement.Escape(configValue.Value) + "</Value>\n");
				defaultXml.Append("<DefaultValue>" + SecurityElement.Escape(configValue.DefaultValue) + "</DefaultValue>\n");

				defaultXml.Append("</ConfigValue>\n");

				if (configValue.Children.Count > 0) {
					// Depth-first: each child follows its parent, flattening the tree into one
					// list.
					SaveConfigXml(configValue);
				}
			}

			return true;
		}


		public void SaveConfig() {
			try {
				// The tree goes to the local file before the store, so a failure in the store
				// write still leaves the file updated.
				using (StreamWriter sw = new StreamWriter( OptifabSettingConfig() )) {
					_xmlSerializer.Serialize(sw, RootConfigValue);
				}

				// Reset because SaveConfigXml appends.
				defaultXml = new StringBuilder();
				defaultXml.Append("<ConfigValues>\n");
				    
					SaveConfigXml(RootConfigValue);
				defaultXml.Append("</ConfigValues>\n");

				ConfigPersistenceManager cpm = new ConfigPersistenceManager();
				cpm.SetCurrentUserConfig(defaultXml.ToString());
			} catch(Exception saveEx) {
				// Errors are reported only through ExceptionService; callers cannot tell whether
				// the save succeeded.
				ExceptionService.Notify(saveEx.ToString());
			}
		}


		// This object used to forcefully create default values for all entries in the Xml file.
		// This is typically called after reading, populating defaults, then publishing the settings to the database
		public bool ForceAllConfigs() {

			// Find correct name
			IEnumerator ie = Configs.ISFT.Enumerator();
			while (ie.MoveNext()) {
				SFTPrototype sftprototype = (SFTPrototype)ie.Current;
				// Each definition's tree node takes its default from AppConfig; the result is always
				// false.
				GetConfigValueNoCheck(sftprototype.Description);
			} // END while enumerator
			return false;
		}

		
		/// <summary>
		/// Check the consistency of the configs for Weird conditons.
		/// Due to the extensible nature of this class, a lot of this logic is ugly string handling,
		/// but is necessary for validating that end users are not causing problems.
		/// </summary>
		/// <returns></returns>
		public string Validate() {
			
			StringBuilder Result = new StringBuilder();

			try {

				// Find correct name
				IEnumerator ie = Configs.ISFT.Enumerator();
				while (ie.MoveNext()) {
					SFTPrototype sftprototype = (SFTPrototype)ie.Current;
					// The tree node at the definition's path; a definition not in the tree has no type
					// or description to check and is skipped.
					ConfigValue cv = GetConfigValueNoCheck(sftprototype.Description);
					if (cv == null) {
						continue;
					}

					// Entries with children or ExternalChildren are groups and are skipped.
					if (cv.Children != null) {
						if (!(cv.Children.Count.Equals(0)))
							continue;
						if (!(cv.ExternalChildren.Equals(false)))
							continue;
					}

					if ((cv.ValueType != null) && !(cv.ValueType.Length.Equals(0))) {
							// Substring matches, so a type name containing both "Str" and "Bool"
							// gets both checks.
							if (cv.ValueType.IndexOf("Str") > -1) {
								if (cv.Value.ToLower().Equals("false") || cv.Value.ToLower().Equals("true")) {
									Result.Append("ConfigValue problem: ");
									Result.Append(cv.FullPathKey);
									Result.Append(" type mismatch: says that Type is ");
									Result.Append(cv.ValueType);
									Result.Append(" but Value is ");
									Result.Append(cv.Value);
									Result.Append(".");
									Result.Append("\r\n");
								} // end validate that the string is not a bool
							} // End check for str

							if (cv.ValueType.IndexOf("Bool") > -1)
								if (!(cv.Value.ToLower().Equals("false") || cv.Value.ToLower().Equals("true"))) {
									Result.Append("ConfigValue problem: ");
									Result.Append(cv.FullPathKey);
									Result.Append(" type mismatch: says that Type is ");
									Result.Append(cv.ValueType);
									Result.Append(" but Value is ");
									Result.Append(cv.Value);
									Result.Append(".");
									Result.Append("\r\n");
								}
						

							if (cv.ValueType.IndexOf("Int32") > -1) {
								try {
									// Int32.Parse uses the current culture; "12" passes, "1.5" and
									// "" are reported.
									Int32.Parse(cv.Value);
								} catch(Exception) {
									Result.Append("ConfigValue problem: ");
									Result.Append(cv.FullPathKey);
									Result.Append(" says that Type is Int32 ");
									Result.Append(" but Value of ");
									Result.Append(cv.Value);
									Result.Append(" is not an integer.");
									Result.Append("\r\n");
								}
							}

							if (cv.ValueType.IndexOf("Dbl") > -1) {
								try {
									// Double.Parse also uses the current culture, so "1.5" can
									// fail where the comma is the decimal separator.
									Double.Parse(cv.Value);
								} catch(Exception) {
									Result.Append("ConfigValue problem: ");
									Result.Append(cv.FullPathKey);
									Result.Append(" says that Type is Dbl ");
									Result.Append(" but Value of ");
									Result.Append(cv.Value);
									Result.Append(" is not a double.");
									Result.Append("\r\n");
								}
							}

					} else {
						Result.Append("ConfigValue problem: ");
						Result.Append(cv.FullPathKey);
						Result.Append(" type is unknown.");
						Result.Append("\r\n");
					}


					// What about missing descriptions?
					if (cv.Description != null)
						if (!(cv.Description.Length.Equals(0)))
							continue;
					
					Result.Append("ConfigValue problem: ");
					Result.Append(cv.FullPathKey);
					Result.Append(" missing description.");
					Result.Append("\r\n");
				}

				// An empty string means no problems; any exception gives null, so callers must
				// tell the two apart.
				return Result.ToString();

			} catch(Exception) {
				 
			}

			return null;
		}


		public ConfigValue GetConfigValue(string key) {
			ConfigValue cv = new ConfigValue();

            // Linear search on the flat list by exact key; with duplicates the first wins.
            foreach (ConfigValueNew newconfigValue in NewRootConfigValue )
			{
				if (newconfigValue.Key == key)
				{
					cv.Value = newconfigValue.Value;
					return cv;
				}
			}
			// With no match a fresh ConfigValue is returned, never null.
			return cv;
		}
		
		public bool SetConfigValue(string key, string value) {

			key = key.Trim();
			if (key.Length.Equals(0))
				return false;

			// The flat list, which GetConfigValue reads, takes the value under its key; the
			// RootConfigValue tree takes it at its path.
			bool found = false;
			foreach (ConfigValueNew newconfigValue in NewRootConfigValue) {
				if (newconfigValue.Key == key) {
					newconfigValue.Value = value;
					found = true;
				}
			}

			ConfigValue cv = GetConfigValueRecursive(key, ref RootConfigValue);
			if (cv == null)
				return found;

			cv.Value = value;

			return true;
		}

		public ConfigValue GetConfigValueNoCheck(string key) {

			key = key.Trim();
			if (key.Length.Equals(0))
				return null;

			ConfigValue cv = GetConfigValueRecursive(key, ref RootConfigValue);
			if (cv == null)
				return null;

			// Handle the default automatically
			CheckForDefault(cv);

			return cv;
		}


		public ConfigValue AddConfigValue(ref ConfigValue newConfigValue, ConfigValue parentConfigValue) {

			// Add by FullPath key..
			if (newConfigValue.Key.Length.Equals(0))
				return null;

			// The parent's FullPathKey must be set; e.g. "Root" plus key "A" gives "Root|A".
			newConfigValue.FullPathKey = parentConfigValue.FullPathKey + DELIMITER + newConfigValue.Key;

			// Runs after FullPathKey is set, because the default is looked up by that path.
			CheckForDefault(newConfigValue);
			parentConfigValue.Children.Add(newConfigValue);

			return newConfigValue;
		}

		public ArrayList GetAllConfigs() {
			ArrayList configArray = new ArrayList();
			
			GetAllConfigsRecursively(RootConfigValue, ref configArray);

			return configArray;

		}

		public ArrayList GetMeAndImmediateChildren(string key) {
			ArrayList configArray = new ArrayList();

			// Looked up in the flat list, so parent usually has no children and the result holds
			// only the parent.
			ConfigValue parent = this.GetConfigValue(key);
			configArray.Add(parent);
			
			if (parent.Children != null) {
				if (parent.Children.Count > 0) {
					foreach(ConfigValue conv in parent.Children) {
						configArray.Add(conv);
					}
				}
			}

			return configArray;
		}

		public void Sort() {
			SortRecursively(RootConfigValue);
		}

		public bool ResetToDefault() {

			// Cycle thru all configs
			ArrayList configVals = this.GetAllConfigs();
			if (configVals != null) {
				foreach(ConfigValue cv in configVals) {

					// Try to get the default from the appconfig. otherwise default to what was already retrieved
					// from embedded resource
					string appConfigDefault = AppConfig.GetInstance().TJConfigDefaults[cv.FullPathKey] as string;
					if (appConfigDefault != null) {
						cv.DefaultValue = appConfigDefault;
						
					}

					// A null or empty default leaves the current value unchanged.
					if (cv.DefaultValue != null)
						if (cv.DefaultValue.Length > 0)
							cv.Value = cv.DefaultValue;
				}
			}

			return true;
		}

		////////////////////////////////////////////////////////////////////////
		// Private Methods //////////////////////////////////////////////

		private void SortRecursively(ConfigValue configValue) {
			if (configValue.Children != null) {
				if (configValue.Children.Count > 0) {
					// Sorts each level by Key ordinal, then recurses; order among equal keys is
					// not kept, since ArrayList.Sort is unstable.
					configValue.Children.Sort(ConfigValueComparer.GetInstance());
					foreach(ConfigValue conv in configValue.Children) {
						SortRecursively(conv);
					}
				}
			}
		}

		private bool GetAllConfigsRecursively(ConfigValue configValue, ref ArrayList configArray) {
			// Pre-order: each node comes before its children, starting with the root.
			configArray.Add(configValue);
			if (configValue.Children != null) {
				foreach(ConfigValue conv in configValue.Children) {
					GetAllConfigsRecursively(conv, ref configArray);
				}
			}
			return true;
		}

		private bool BuildRoot() {
			RootConfigValue = ConfigValue.GetInstance();
			RootConfigValue.Key = ROOT_KEY;
			RootConfigValue.FullPathKey = ROOT_KEY;
			return true;
		}

		private ConfigValue GetConfigValueRecursive(string key, ref ConfigValue configValue) {

			// first check to see if we can take a sub level
			if (key.IndexOf(DELIMITER) >= 0) {
				StringTokenizer st = StringTokenizer.GetInstance();
				st.Tokenize(key, DELIMITER.ToCharArray());
				string tokenizedKey = st.NextToken().Trim();
				string remainingKey = key.Substring(key.IndexOf(DELIMITER) + 1).Trim();

				ConfigValue temp = configValue;
				ConfigValue firstLevel = this.GetConfigValueRecursive(tokenizedKey, ref temp);
				if (firstLevel == null) return null;
				return GetConfigValueRecursive(remainingKey, ref firstLevel);

			}
			else if (configValue.Key.Equals(key)) {
					return configValue;
			} 
			
			if (configValue.Children != null) {
				foreach(ConfigValue conv in configValue.Children) {
					ConfigValue temp = conv;
					ConfigValue result = this.GetConfigValueRecursive(key, ref temp);
					if (result != null)
						return result;
				}
			} 

			return null;	
		}

		private ConfigValue NewConfigValue(string key) {

			StringTokenizer st = StringTokenizer.GetInstance();
			st.Tokenize(key, DELIMITER.ToCharArray());
			string tokenizedKey = st.NextToken().Trim();
			// With no delimiter, IndexOf is -1 and Substring(0) gives back the whole key.
			string remainingKey = key.Substring(key.IndexOf(DELIMITER) + 1).Trim();

			// Check to see if the root does has the token as it's child
			if (!RootConfigValue.Key.Equals(tokenizedKey)) {
				// this means that the root does not have the key assigned to it. We should add a new child to the root, then
				ConfigValue newConfigValue = ConfigValue.GetInstance();
				// The child gets the whole key, delimiters included, not just the first token.
				newConfigValue.Key = key;
				this.AddConfigValue(ref newConfigValue, RootConfigValue);
			}

			return this.NewConfigValueRecursive(remainingKey, ref RootConfigValue);
		}

		private ConfigValue NewConfigValueRecursive(string key, ref ConfigValue parentConfigValue) {

			ConfigValue result = null;

			StringTokenizer st = StringTokenizer.GetInstance();
			st.Tokenize(key, DELIMITER.ToCharArray());
			string tokenizedKey = st.NextToken().Trim();
			string remainingKey = key.Substring(key.IndexOf(DELIMITER) + 1).Trim();
			if ((parentConfigValue.Children != null) && (parentConfigValue.Children.Count > 0)) {
				foreach(ConfigValue conv in parentConfigValue.Children) {
					if (conv.Key.Equals(tokenizedKey)) {
						result = conv;
						break;
					}
				}
			}

			if (result == null) {
				// A break was not called. we are here because we didn't find a match.
				ConfigValue newConfigValue = ConfigValue.GetInstance();
				newConfigValue.Key = tokenizedKey;
				result = this.AddConfigValue(ref newConfigValue, parentConfigValue);
			}

			// The recursion goes one level deeper per remaining token and returns the node for the
			// last one.
			if (st.Count > 1)
				return NewConfigValueRecursive(remainingKey, ref result);
			else
				return result;
		}

		private bool CheckForDefault(ConfigValue configValue) {
			// Check to see if the default is not already set
			if (configValue.DefaultValue == null) {
				// Take the default out of the app config
				string defaultValue = string.Empty;
				AppConfig ac = AppConfig.GetInstance();
				if (ac.TJConfigDefaults != null)
					defaultValue = AppConfig.GetInstance().TJConfigDefaults[configValue.FullPathKey] as string;

				if ((defaultValue != null) && (defaultValue.Length > 0)) {
					configValue.DefaultValue = defaultValue;
					if (configValue.Value == null) {
						configValue.Value = configValue.DefaultValue;
					}

					return true;
				}
			}

			return false;
		}


		public string OptifabSettingConfig() {
			// The startup folder copy takes precedence over the one beside the executing assembly.
			if (File.Exists(Application.StartupPath + "\\" + TJOptiFab_Settings_Config)) {
						return Application.StartupPath + "\\" + TJOptiFab_Settings_Config;
			} else 
						return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)  + "\\" + TJOptiFab_Settings_Config;
		}

		public string TJOptiFab_3_2_SettingFile()
		{
			if (File.Exists(Application.StartupPath + "\\" + TJOptiFab_3_2_Settings_Config)) {
				return Application.StartupPath + "\\" + TJOptiFab_3_2_Settings_Config;
			} else 
				return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)  + "\\" + TJOptiFab_3_2_Settings_Config;
		}

		public bool convertfile(string fileNameAndPath)
		{
			FileStream fileStream = new FileStream(OptifabSettingConfig(),FileMode.Open, FileAccess.Read);
			StreamReader streamReader = new StreamReader(fileStream);
			int i = 0;
			string line = "";
			string keptText = "";
			bool skipLine;
			streamReader.BaseStream.Seek(0, SeekOrigin.Begin);

			while (!streamReader.EndOfStream)
			{
				i++;
				line = streamReader.ReadLine();

				// Lines 2 and 3, the section close and the "</Settings>" line are dropped; line 2
				// is dropped only if it equals SECTION_NAME.
				if ((i == 2) && (line == SECTION_NAME))
				{
					skipLine = true;
				} 
				else if (i == 3)
				{
					skipLine = true;
				}
				else if (line.Trim() == "</xmlSerializerSection>") 
				{
					skipLine = true;
				}
				else if (line == "</Settings>")
				{
					skipLine = true;
				}
				else
				{
					skipLine = false;
				}

				if (skipLine==false)
				{
					keptText = keptText + line + "\r\n";
				}
				
			}
			streamReader.Close();

			// Whatever path is passed in, the file from OptifabSettingConfig is read and then
			// fully rewritten.
			FileStream fs = new FileStream(OptifabSettingConfig(), FileMode.Create, FileAccess.Write);
			StreamWriter streamWriter = new StreamWriter(fs);
			streamWriter.Write(keptText);
			streamWriter.Close();
			return true;
		}


		public bool checkoldfile()
		{
			FileStream fileStream = new FileStream(OptifabSettingConfig(), FileMode.Open, FileAccess.ReadWrite);
			StreamReader streamReader = new StreamReader(fileStream);

			string firstLine = streamReader.ReadLine();
			
			string secondLine = streamReader.ReadLine();

			// Only a second line equal to SECTION_NAME marks the old layout; the streams are
			// closed before convertfile reopens the file.
			if (secondLine == SECTION_NAME)
			{
				streamReader.Close();
				fileStream.Close();

				convertfile(OptifabSettingConfig());
			}
			else
			{
				streamReader.Close();
				fileStream.Close();
			}
			return true;
		}

	}
}
