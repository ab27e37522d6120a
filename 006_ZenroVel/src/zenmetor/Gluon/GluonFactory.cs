/*
 * Interface that exposes one read-only Gluon property for getting that instance.
 */
namespace zenmetor.Gluon
{
public interface GluonFactory
{
	Gluon Gluon { get; }
}



}
