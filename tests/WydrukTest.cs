/*
 * Prints the displayed list and checks the data given to the report viewer and the text of the
 * resulting PDF. The report gets exactly the filtered rows in their current sort order.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using fyiReporting.RdlViewer;
using SprzedazWgFormPlatnosci;
using Xunit;

namespace Testy
{
	public class WydrukTest
	{
		/// <summary>
		/// Wydruk dostaje wyświetlane wiersze w wyświetlanej kolejności z parametrami okresu
		/// i magazynu i trafia na drukarkę (PDF); bez wierszy nic się nie dzieje
		/// </summary>
		[Fact]
		public void DrukujeWyswietlaneWierszeWKolejnosci()
		{
			Baza.Wyczysc();
			Baza.Dokument(1, "PA 1", DateTime.Today, gotowka: 10);
			Baza.Dokument(2, "PA 2", DateTime.Today, gotowka: 30);
			Baza.Dokument(3, "PA 3", DateTime.Today, gotowka: 20);
			Baza.Dokument(4, "FS 1", DateTime.Today, gotowka: 40, typ: 6, platnik: 2);
			string katalog = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
			// Taken one second early so that a file written in the same second still counts.
			DateTime start = DateTime.Now.AddSeconds(-1);

			using (Okno okno = new Okno())
			{
				RdlViewer raport = okno.Pole<RdlViewer>("_rdlViewer");
				// Type index 3 matches neither document type used here, so printing does nothing
				// and no report is loaded.
				okno.Wybierz("tcmbTyp", 3);
				okno.Kliknij("MnPrintClick");
				Assert.Null(raport.Report);

				okno.Wybierz("tcmbTyp", 0);
				// The contractor filter drops FS 1, which has the other payer, and the descending
				// gross sort then gives 30, 20, 10.
				Dialog.Odpowiedz<frmFilter>(f => f.Controls["txtKontrahent"].Text = "Kowal");
				okno.Kliknij("MnFilterClick");
				okno.Wywolaj("SortList", okno.Pole<ToolStripMenuItem>("mnWartBrutto"), EventArgs.Empty);
				okno.Wywolaj("SortList", okno.Pole<ToolStripMenuItem>("mnMalejaco"), EventArgs.Empty);

				// With no action, this presses the accept button of the modal form that printing
				// opens.
				Dialog.Odpowiedz<Form>();
				okno.Kliknij("MnPrintClick");

				DataTable dane = raport.Report.DataSets["Data"].Dane;
				Assert.Equal(new[] { "PA 2", "PA 3", "PA 1" }, dane.Rows.Cast<DataRow>().Select(r => r["numer"]));
				Assert.Equal("okres=" + okno.Pole<ToolStripStatusLabel>("lOkres").Text + "&magazyn=>> wszystkie <<", raport.Parameters);
			}

			// cups-pdf zapisuje plik po chwili
			string tekst = string.Empty;
			// Up to 60 tries half a second apart, about 30 seconds, until a PDF written since the
			// start yields text containing PA 1.
			for (int i = 0; i < 60 && !tekst.Contains("PA 1"); i++)
			{
				Thread.Sleep(500);
				foreach (string pdf in Directory.Exists(katalog) ? Directory.GetFiles(katalog, "*.pdf") : new string[0])
				{
					if (File.GetLastWriteTime(pdf) >= start)
						tekst = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd();
				}
			}
			Assert.Matches("PA 2[^\\n]*\\n(.*\\n)*PA 3[^\\n]*\\n(.*\\n)*PA 1", tekst);
			Assert.DoesNotContain("FS 1", tekst);
		}
	}
}
