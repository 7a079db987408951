/*
 * Runs the plug-in as the host does, through Wykonaj, for a company whose tax number the licence
 * check refuses. The test then checks the refusal message and the plug-in's name, description and
 * Programy value.
 */
using System.Windows.Forms;
using Xunit;

namespace Testy
{
	public class StartTest
	{
		/// <summary>
		/// Program główny uruchamia zestawienie, a kontrola licencji odmawia firmie z bazy
		/// </summary>
		[Fact]
		public void WykonajOdmawiaFirmieZNumeremNIPZBazy()
		{
			Baza.Wyczysc("987-654-32-10");
			ZestManLib.IZestawienieWlasne zestawienie = new SprzedazWgFormPlatnosci.SprzedazWgFormPlatnosci();
			string komunikat = null;
			// Armed before Wykonaj because the message box blocks; it records the title and string
			// fields of the modal form.
			Dialog.Odpowiedz<Form>(okno => komunikat = Dialog.Tekst(okno));

			zestawienie.Wykonaj(new Host.ZestawienieComDane { Connection = new ADODB.ConnectionClass { ConnectionString = Baza.PolaczenieOleDb }, PersonelIdentyfikator = "ADMIN" });

			Assert.Equal("Sprzedaż według form płatności", zestawienie.Nazwa);
			Assert.Equal("Zestawienie sprzedaży według form płatności", zestawienie.Opis);
			Assert.Equal(1, zestawienie.Programy);
			Assert.Contains("Zestawienie nie jest przeznaczone do pracy z podmiotem o numerze NIP 987-654-32-10.", komunikat);
		}
	}
}
