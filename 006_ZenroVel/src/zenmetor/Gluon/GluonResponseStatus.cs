
/*
 * Common response result; SUCCESS is 0, so an unset value reads as success.
 */
namespace zenmetor.Gluon
{
	#region Common messages

public enum ResponseStatus
{
    SUCCESS,
    FAILURE
};

	#endregion

}
