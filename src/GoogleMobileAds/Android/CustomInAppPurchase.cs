/*
 * Adapts a Java purchase object to ICustomInAppPurchase by passing each member through to a named
 * Java method via AndroidJavaObject calls.
 */
using UnityEngine;

using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Android
{
	internal class CustomInAppPurchase : ICustomInAppPurchase {
		AndroidJavaObject purchase;

		public CustomInAppPurchase(AndroidJavaObject purchase) {
			this.purchase = purchase;
		}

		public string ProductId {
			get {
				return purchase.Call<string>("getProductId");
			}
		}

		public void RecordResolution(PurchaseResolutionType resolution) {
			// The enum is cast to int, so the Java side receives its numeric value.
			purchase.Call("recordResolution", (int)resolution);
		}
	}
}
