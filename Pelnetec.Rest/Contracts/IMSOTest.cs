/*
 * Declares a service contract with a single ping operation that returns a string.
 */
namespace Pelnetec.Rest.Contracts
{
    public interface IMSOTest
    {
        string ping();
    }
}
