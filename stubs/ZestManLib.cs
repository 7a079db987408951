// Stand-in for the host's ZestManLib: the interfaces through which the host's report manager lists
// and starts a report plug-in.
namespace ZestManLib
{
	/// <summary>
	/// Zestawienie własne, które program główny wyświetla na liście i uruchamia
	/// </summary>
	public interface IZestawienieWlasne
	{
		string Nazwa { get; }
		string Opis { get; }
		int Programy { get; }
		void Wykonaj(IZestawienieComDane pZestawienieComDane);
	}

	/// <summary>
	/// Dane, które program główny przekazuje zestawieniu
	/// </summary>
	public interface IZestawienieComDane
	{
		/// <summary>
		/// Połączenie ADO z bazą danych programu
		/// </summary>
		object Connection { get; }
		string PersonelIdentyfikator { get; }
	}
}
