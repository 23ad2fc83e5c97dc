// Stand-ins for the types of the Google Mobile Ads plug-in that its interfaces in src/GoogleMobileAds name; empty,
// as nothing in the project calls them.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest { }
	public class AdSize { }
	public class AdFailedToLoadEventArgs : EventArgs { }
	public class CustomNativeEventArgs : EventArgs { }
}
