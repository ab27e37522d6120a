/*
 * Holds protocol and client version constants and fixed edge and distributor addresses for each
 * environment. It also has two mutable static fields for the addresses actually in use. The const
 * values are compiled into callers, while the static fields are read at runtime.
 */
namespace zenmetor.Gluon {
	public static class Config {
		public const int protocolVersion = 1;
		public const string clientSdkVersion = "2.54";

	    public const string edgeUriStage1 = "edge-stage1.example:4024"; //LOAD SERVERS
		public const string edgeUriStage2 = "edge-stage2.example:4024";   //LOAD SERVERS
		public const string edgeUriPreProd = "203.0.113.10:4024"; //CERT SERVER
		public const string edgeUriProd = "edge-prod.example:4024"; //PROD
		public const string edgeDistribtorUriLocal = "lb.local.edge.example:8015/edgeServer";
		public const string edgeDistribtorUriStage1 = "lb.stage1.edge.example:8015/edgeServer";
		public const string edgeDistribtorUriStage2 = "lb.stage2.edge.example:8015/edgeServer";
		public const string edgeDistribtorUriPreProd = "lb.preprod.edge.example:8015/edgeServer";
		/// <summary>
		/// Unlike the full entries above, these short entries have no domain or port.
		/// edgeDistribtorUriCommon holds a separate tail that begins with a dot.
		/// </summary>
		public const string edgeDistribtorUriDev = "lb.dev";
		public const string edgeDistribtorUriTest = "lb.test";
		public const string edgeDistribtorUriLoad = "lb.load";
		public const string edgeDistribtorUriCert = "lb.cert";
		public const string edgeDistribtorUriSub = "lb.sub";
		public const string edgeDistribtorUriProd = "lb.prod";
		public const string edgeDistribtorUriCommon = ".edge.example:8015/edgeServer";
			
		/// <summary>
		/// These fields are static and not readonly, so any code may reassign them. As string
		/// fields they stay null until something sets them.
		/// </summary>
		public static string edgeUri;
		public static string edgeDistribtorUri;
	}
}
