// Stands in for the wallet plug-in's subscription offer. No subscription is offered on this
// machine, so none is ever made.

public class GWSubscriptionRecommendation_Unity
{
}
