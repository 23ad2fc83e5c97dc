using UnityEngine;
namespace Z 
{
	public class ZSettings : ScriptableObject {
		#region AdMobIDs
#pragma warning disable 414
		[Tooltip("Android")]
		[SerializeField]
		public string BundleId_Android = "Bundle ID (Android) Goes Here";
		[SerializeField]
		public string AdMobBannerId_Android="AdMob Banner ID Goes Here";
		[SerializeField]
		public string AdMobInterstitialId_Android="AdMob Interstitial ID Goes Here";
		[SerializeField]
		public string AdMobRewardedVideoId_Android = "AdMob Rewarded Video ID Goes Here";
		[SerializeField]
		public string ADColonyAppId_Android = "Adcolony App ID Goes Here";
		[SerializeField]
		public string ADColonyZoneId_Android = "Adcolony Zone ID Goes Here";
		[SerializeField]
		public string StartAppId_Android = "StartApp ID Goes Here";
		[SerializeField]
		public string RateLink_Android = "Rate Link for Android Goes Here";
		[SerializeField]
		public string MoreAppLink_Android = "MoreApp Link for Android Goes Here";
		#endregion

		#region iOS
#pragma warning disable 414
		[Tooltip("iOS")]
		[SerializeField]
		public string BundleId_iOS = "Bundle ID (iOS) Goes Here";
		[SerializeField]
		public string AdMobBannerId_iOS="AdMob Banner ID Goes Here";
		[SerializeField]
		public string AdMobInterstitialId_iOS="AdMob Interstitial ID Goes Here";
		[SerializeField]
		public string AdMobRewardedVideoId_iOS = "AdMob Rewarded Video ID Goes Here";
		[SerializeField]
		public string ADColonyAppId_iOS = "Adcolony App ID Goes Here";
		[SerializeField]
		public string ADColonyZoneId_iOS = "Adcolony Zone ID Goes Here";
		[SerializeField]
		public string StartAppId_iOS = "StartApp ID Goes Here";
		[SerializeField]
		public string RateLink_iOS = "Rate Link for Android Goes Here";
		[SerializeField]
		public string MoreAppLink_iOS = "MoreApp Link for Android Goes Here";
		#endregion
		
		private const string ZSettingsAssetName = "ZSettings";
		private const string ZSettingsPath = "ZPlugins/Resources";
		private const string ZSettingsAssetExtension = ".asset";

		private static ZSettings instance;

		public static ZSettings Instance
		{
			get 
			{
				if (instance == null)
				{
					instance = Resources.Load(ZSettingsAssetName) as ZSettings;
					if (instance == null)
					{
						
						instance = ScriptableObject.CreateInstance<ZSettings>();
					}
				}
				
				return instance;
			}
		}
		public void SetBundleId_Android(string m_BundleId_Android) {
			BundleId_Android = m_BundleId_Android;
			DirtyEditor();
		}
		public void SetAdMobBannerId_Android(string m_AdMobBannerId_Android){		
			AdMobBannerId_Android = m_AdMobBannerId_Android;
			DirtyEditor();
		}		
		public void SetAdMobInterstitialId_Android(string m_AdMobInterstitialId_Android){			
			AdMobInterstitialId_Android = m_AdMobInterstitialId_Android;
			DirtyEditor();
		}
		public void SetAdMobRewardedVideoId_Android(string m_AdMobRewardedVideoId_Android){
			AdMobRewardedVideoId_Android = m_AdMobRewardedVideoId_Android;
			DirtyEditor();
		}
		public void SetAdColonyAPPId_Android(string m_AdColonyAPPId_Android){
			ADColonyAppId_Android = m_AdColonyAPPId_Android;
			DirtyEditor();
		}
		public void SetAdColonyZONEId_Android(string m_SetAdColonyZONEId_Android){
			ADColonyZoneId_Android = m_SetAdColonyZONEId_Android;
			DirtyEditor();
		}	
		public void SetStartAppId_Android(string m_SetStartAppId_Android){
			StartAppId_Android = m_SetStartAppId_Android;
			DirtyEditor();
		}	
		public void SetRateLink_Android(string m_RateLink_Android){
			RateLink_Android = m_RateLink_Android;
			DirtyEditor();
		}
		public void SetMoreAppLink_Android(string m_MoreAppLink_Android){
			MoreAppLink_Android = m_MoreAppLink_Android;
			DirtyEditor();
		}

		public void SetBundleId_iOS(string m_BundleId_iOS) {
			BundleId_iOS = m_BundleId_iOS;
			DirtyEditor();
		}
		public void SetAdMobBannerId_iOS(string m_AdMobBannerId_iOS){		
			AdMobBannerId_iOS = m_AdMobBannerId_iOS;
			DirtyEditor();
		}		
		public void SetAdMobInterstitialId_iOS(string m_AdMobInterstitialId_iOS){			
			AdMobInterstitialId_iOS = m_AdMobInterstitialId_iOS;
			DirtyEditor();
		}
		public void SetAdMobRewardedVideoId_iOS(string m_AdMobRewardedVideoId_iOS){
			AdMobRewardedVideoId_iOS = m_AdMobRewardedVideoId_iOS;
			DirtyEditor();
		}
		public void SetADColonyAppId_iOS(string m_ADColonyAppId_iOS){
			ADColonyAppId_iOS = m_ADColonyAppId_iOS;
			DirtyEditor();
		}
		public void SetADColonyZoneId_iOS(string m_SetADColonyZoneId_iOS){
			ADColonyZoneId_iOS = m_SetADColonyZoneId_iOS;
			DirtyEditor();
		}	
		public void SetStartAppId_iOS(string m_SetStartAppId_iOS){
			StartAppId_iOS = m_SetStartAppId_iOS;
			DirtyEditor();
		}	
		public void SetRateLink_iOS(string m_RateLink_iOS){
			RateLink_iOS = m_RateLink_iOS;
			DirtyEditor();
		}
		public void SetMoreAppLink_iOS(string m_MoreAppLink_iOS){
			MoreAppLink_iOS = m_MoreAppLink_iOS;
			DirtyEditor();
		}

		//get functions
		public string GetBundleId_Android(){
			return BundleId_Android;
		
		}
		public string GetAdMobBannerId_Android(){
			return AdMobBannerId_Android;
		
		}
		public string GetAdMobInterstitialId_Android(){
			return AdMobInterstitialId_Android;
		}
		
		public string GetAdMobRewardedVideoId_Android(){
			return AdMobRewardedVideoId_Android;
		}
		public string GetADColonyAppId_Android()
		{
				return ADColonyAppId_Android;
		}
		public string GetADColonyZoneId_Android()
		{
				return ADColonyZoneId_Android;
		}
		public string GetStartAppId_Android()
		{
				return StartAppId_Android;
		}
		public string GetRateLink_Android()
		{
				return RateLink_Android;
		}
		public string GetMoreAppLink_Android()
		{
				return MoreAppLink_Android;
		}

		public string GetBundleId_iOS(){
			return BundleId_iOS;
		
		}
		public string GetAdMobBannerId_iOS(){
			return AdMobBannerId_iOS;
		}
		public string GetAdMobInterstitialId_iOS(){
			return AdMobInterstitialId_iOS;
		}
		public string GetAdMobRewardedVideoId_iOS(){
			return AdMobRewardedVideoId_iOS;
		}
		public string GetADColonyAppId_iOS()
		{
				return ADColonyAppId_iOS;
		}
		public string GetADColonyZoneId_iOS()
		{
				return ADColonyZoneId_iOS;
		}
		public string GetStartAppId_iOS()
		{
				return StartAppId_iOS;
		}
		public string GetRateLink_iOS()
		{
				return RateLink_iOS;
		}
		public string GetMoreAppLink_iOS()
		{
				return MoreAppLink_iOS;
		}
		

		#region ZPlugin's functions

		public string GetBundleId()
		{
#if UNITY_IOS
			return BundleId_iOS;
#else
			return BundleId_Android;
#endif
		}
		
		public string GetAdMobBannerId()
		{
#if UNITY_IOS
			return Instance.AdMobBannerId_iOS;
#else
			return Instance.AdMobBannerId_Android;
#endif
		}
		
		public string GetAdmobInterstitialId()
		{
#if UNITY_IOS
			return Instance.AdMobInterstitialId_iOS;
#else
			return Instance.AdMobInterstitialId_Android;
#endif
		}

		public string GetAdmobRewadedAdId()
		{
#if UNITY_IOS
			return Instance.AdMobRewardedVideoId_iOS;
#else
			return Instance.AdMobRewardedVideoId_Android;
#endif
		}

		public string GetADColonyAppID()
		{
#if UNITY_IOS
			return ADColonyAppId_iOS;
#else
			return ADColonyAppId_Android;
#endif
		}

		public string GetADColonyZoneID()
		{
#if UNITY_IOS
			return ADColonyZoneId_iOS;
#else
			return ADColonyZoneId_Android;
#endif
		}


		public string GetStartAppID()
		{
#if UNITY_IOS
			return StartAppId_iOS;
#else
			return StartAppId_Android;
#endif
		}
		
		public string GetRateUsLink()
		{
#if UNITY_IOS
			return RateLink_iOS;
#else
			return RateLink_Android;
#endif
		}
		
		public string GetMoreAppsLink()
		{
#if UNITY_IOS
			return MoreAppLink_iOS;
#else
			return MoreAppLink_Android;
#endif
		}

		
		#endregion

		private static void DirtyEditor ()
		{
#if UNITY_EDITOR
			UnityEditor.EditorUtility.SetDirty(Instance);
#endif
		}
	}
}
