/*
 * Describes a report to the host, naming it, describing it and giving the host program it serves,
 * and when run opens a modal form over the host's ADODB connection and user identifier.
 */
using ZestManLib;

namespace SprzedazWgFormPlatnosci
{
    public class SprzedazWgFormPlatnosci : IZestawienieWlasne
    {
        const int Subiekt = 1;
        const int Rachmistrz_KPIR = 2;
        const int Rachmistrz_Ryczalt = 4;
        const int mikroGratyfikant = 8;
        public string Nazwa => "Sprzedaż według form płatności";

        public string Opis => "Zestawienie sprzedaży według form płatności";

        /// <summary>
        /// Only Subiekt is returned here, not the other declared constants.
        /// </summary>
        public int Programy => Subiekt;
       

        public void Wykonaj(IZestawienieComDane pZestawienieComDane)
        {
            frmMain f = new frmMain(
                (ADODB.Connection)pZestawienieComDane.Connection,
                pZestawienieComDane.PersonelIdentyfikator);

            // ShowDialog blocks until the form closes, so Dispose runs only after the user is
            // done.
            f.ShowDialog();
            f.Dispose();
        }
    }
}
