/*
 * Ten environments: LOCAL is 0 and the default, and PROD is 9.
 */
namespace zenmetor.Gluon {

	public enum Endpoint {
		LOCAL,
		STAGE1,
		STAGE2,
		PREPROD,
		DEV,
		TEST,
		LOAD,
		CERT,
		SUBMISSION,
		PROD
	}
}
