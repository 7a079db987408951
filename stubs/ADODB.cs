// Stand-in for the ADO COM interop (ADODB): there is no COM here, so the host stand-in creates
// ConnectionClass and hands it on as the host's connection.
namespace ADODB
{
	public interface _Connection
	{
		string ConnectionString { get; set; }
	}

	public interface Connection : _Connection
	{
	}

	/// <summary>
	/// Połączenie ADO przekazywane przez program główny
	/// </summary>
	public class ConnectionClass : Connection
	{
		public string ConnectionString { get; set; }
	}
}
