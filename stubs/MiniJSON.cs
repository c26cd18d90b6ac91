// Stand-in for the Facebook and analytics plug-ins' MiniJSON namespaces, which ShopMenuListner.cs
// imports and calls nothing in.
namespace Facebook.MiniJSON { }
namespace AnalyticsSample.Json.MiniJSON { }
