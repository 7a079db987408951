// Stand-in for the host program's report manager: prints the plug-in's Nazwa and Opis, hands it
// the host's data (an ADODB connection and the logged-in user) and calls Wykonaj. Nothing more.
using System;
using ZestManLib;

namespace Host
{
	/// <summary>
	/// Dane przekazywane zestawieniu przez program główny
	/// </summary>
	public class ZestawienieComDane : IZestawienieComDane
	{
		public object Connection { get; set; }
		public string PersonelIdentyfikator { get; set; }
	}

	static class Program
	{
		/// <summary>
		/// Domyślne połączenie: baza zastępcza firma na tym komputerze
		/// </summary>
		const string DomyslnePolaczenie = "Provider=SQLOLEDB.1;Data Source=localhost;Initial Catalog=firma;User ID=firma;Password=firma";

		/// <summary>
		/// Argumenty: [parametry połączenia OLE DB] [identyfikator użytkownika]
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			IZestawienieWlasne zestawienie = new global::SprzedazWgFormPlatnosci.SprzedazWgFormPlatnosci();

			Console.WriteLine(zestawienie.Nazwa);
			Console.WriteLine(zestawienie.Opis);

			ADODB.Connection polaczenie = new ADODB.ConnectionClass();
			polaczenie.ConnectionString = args.Length > 0 ? args[0] : DomyslnePolaczenie;

			zestawienie.Wykonaj(new ZestawienieComDane
			{
				Connection = polaczenie,
				PersonelIdentyfikator = args.Length > 1 ? args[1] : "ADMIN"
			});
		}
	}
}
