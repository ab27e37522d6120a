namespace pellaNo.Analytics
{	
	using UnityEngine;

	using pellaNo.Objects;

	/// @brief Running Analytics on Android operating systems.
	/// 
	/// @par This class contains the settings required to integrate Unity's newly available Analytics services.
	/// 
	/// @warning Incorrect settings or failure to adhere to the setup guide will potentially result in incorrect data collection.
	public class gtAnalyticsSettings : gtScriptableObject<gtAnalyticsSettings>
	{
		/// <summary>
		/// The analytic settings asset name.
		/// </summary>
		private const string AnalyticsSettingsAssetName = "AnalyticsSettings";		

		/// <summary>
		/// Gets or sets a value indicating whether toggle Upsight support for this dependancy.
		/// </summary>
		/// <value>
		/// <c>true</c> allow Upsight to track. <c>false</c> disable Upsight support.
		/// </value>
		[HideInInspector]
		public bool useUpsight = false;
		
		/// <summary>
		/// Gets or sets a value indicating whether toggle Upsight to run in test mode.
		/// </summary>
		/// <value>
		/// <c>true</c> running upsight in test mode. <c>false</c> run Upsight normal.
		/// </value>
		[HideInInspector]
		public bool useUpsightTesting = false;

		/// <summary>
		/// The Singleton instance for this class.
		/// </summary>
		private static gtAnalyticsSettings Instance
		{
			// Creates the settings asset on first access, so every static property below is safe
			// to call before any setup.
			get
			{
				if (gtAnalyticsSettings.instance == null)
				{
					gtAnalyticsSettings.Create();
				}
				
				return gtAnalyticsSettings.instance;
			}
		}		

		/// <summary>
		/// Gets or sets the package's development key.
		/// </summary>
		/// <value>
		/// The upsight development key.
		/// </value>
		[HideInInspector]
		public string upsightDevelopmentKey = string.Empty;
		/// <summary>
		/// Gets or sets the package's production key.
		/// </summary>
		/// <value>
		/// The upsight production key.
		/// </value>
		[HideInInspector]
		public string upsightProductionKey = string.Empty;
		
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="pellaNo.Analytics.gtAnalyticsSettings"/> does submit messages.
		/// </summary>
		/// <value>
		/// <c>true</c> if do submit messages; otherwise, <c>false</c>.
		/// </value>
		[HideInInspector]
		public bool doSubmitMessages = true;
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="pellaNo.Analytics.gtAnalyticsSettings"/> does submit messages.
		/// </summary>
		/// <value>
		/// <c>true</c> if do submit messages; otherwise, <c>false</c>.
		/// </value>
		public static bool DoSubmitMessages{
			// Defaults to true, so messages are submitted unless turned off.
			get{
				return(Instance.doSubmitMessages);
			}
			set{
				Instance.doSubmitMessages = value;
			}
		}
		
		public static bool UseUpsight {
			get{
				return(Instance.useUpsight);
			}
			set{
				Instance.useUpsight = value;
			}
		}
		
		public static bool UseUpsightTesting {
			get{
				return(Instance.useUpsightTesting);
			}
			set{
				Instance.useUpsightTesting = value;
			}
		}
		
		/// <summary>
		/// Keys default to empty strings.
		/// </summary>
		public static string UpsightDevelopmentKey {
			get{
				return(Instance.upsightDevelopmentKey);
			}
			set{
				Instance.upsightDevelopmentKey = value;
			}
		}
		
		public static string UpsightProductionKey {
			get{
				return(Instance.upsightProductionKey);
			}
			set{
				Instance.upsightProductionKey = value;
			}
		}		

		/// <summary>
        /// Gets the asset name for this system.
        /// <para><i>The primary class must override this method.</i></para>
        /// </summary>
        /// <returns>
        /// The asset name for this system.
        /// </returns>
        protected override string GetAssetName ()
        {
            return AnalyticsSettingsAssetName;
        }
	}	
}
