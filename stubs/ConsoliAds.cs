// Stand-in for the ConsoliAds ad SDK, which no registry serves: an ad service that shows no ads.
public enum ConsoliAdsShowAdMechanism { RoundRobin }
public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds();
	public void initialize(bool userConsent) { }
	public void setAdNetworkQueueType(ConsoliAdsShowAdMechanism mechanism) { }
}
