/*
 * Shows a dialog that picks either one whole month or a free from–to date range. The constructor
 * sets the mode and the starting dates. In month mode it leaves only the first picker, showing
 * month and year. After the dialog closes, the caller reads GetDateFrom and GetDateTo. Both drop
 * the time of day, and in month mode both come from dtpOd alone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SprzedazWgFormPlatnosci
{
	/// <summary>
	/// Okno wyboru okresu: jednego miesiąca albo dowolnego zakresu dat.
	/// </summary>
	public class frmOkres : System.Windows.Forms.Form
	{
		#region Deklaracje

		/// <summary>
		/// true - wybór całego miesiąca, false - dowolny okres od - do
		/// </summary>
		private bool m_bMiesiac = false;
		private System.Windows.Forms.Label lOd;
		private System.Windows.Forms.Label lDo;
		private System.Windows.Forms.DateTimePicker dtpOd;
		private System.Windows.Forms.DateTimePicker dtpDo;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAnuluj;

		#endregion

		#region Windows Forms Designer generated code

		private void InitializeComponent()
		{
			this.lOd = new System.Windows.Forms.Label();
			this.lDo = new System.Windows.Forms.Label();
			this.dtpOd = new System.Windows.Forms.DateTimePicker();
			this.dtpDo = new System.Windows.Forms.DateTimePicker();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAnuluj = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lOd
			// 
			this.lOd.AutoSize = true;
			this.lOd.Location = new System.Drawing.Point(12, 15);
			this.lOd.Name = "lOd";
			this.lOd.Size = new System.Drawing.Size(60, 13);
			this.lOd.Text = "Od dnia:";
			// 
			// lDo
			// 
			this.lDo.AutoSize = true;
			this.lDo.Location = new System.Drawing.Point(12, 41);
			this.lDo.Name = "lDo";
			this.lDo.Size = new System.Drawing.Size(60, 13);
			this.lDo.Text = "Do dnia:";
			// 
			// dtpOd
			// 
			this.dtpOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpOd.Location = new System.Drawing.Point(78, 12);
			this.dtpOd.Name = "dtpOd";
			this.dtpOd.Size = new System.Drawing.Size(130, 20);
			this.dtpOd.TabIndex = 0;
			// 
			// dtpDo
			// 
			this.dtpDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDo.Location = new System.Drawing.Point(78, 38);
			this.dtpDo.Name = "dtpDo";
			this.dtpDo.Size = new System.Drawing.Size(130, 20);
			this.dtpDo.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(52, 72);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// btnAnuluj
			// 
			this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAnuluj.Location = new System.Drawing.Point(133, 72);
			this.btnAnuluj.Name = "btnAnuluj";
			this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
			this.btnAnuluj.TabIndex = 3;
			this.btnAnuluj.Text = "Anuluj";
			// 
			// frmOkres
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnAnuluj;
			this.ClientSize = new System.Drawing.Size(222, 107);
			this.Controls.Add(this.lOd);
			this.Controls.Add(this.lDo);
			this.Controls.Add(this.dtpOd);
			this.Controls.Add(this.dtpDo);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnuluj);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOkres";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Wybierz okres";
			this.ResumeLayout(false);
		}

		#endregion

		#region Procedury i funkcje

		/// <summary>
		/// Konstruktor formatki
		/// </summary>
		/// <param name="A_bMiesiac">true - wybór miesiąca, false - dowolny okres</param>
		/// <param name="A_dtOd">Data początkowa</param>
		/// <param name="A_dtDo">Data końcowa</param>
		public frmOkres(bool A_bMiesiac, DateTime A_dtOd, DateTime A_dtDo)
		{
			InitializeComponent();

			m_bMiesiac = A_bMiesiac;
			// These run before the mode switch. In month mode dtpDo keeps its value but is never
			// read.
			dtpOd.Value = A_dtOd;
			dtpDo.Value = A_dtDo;

			if (m_bMiesiac)
			{
				// Jeden wybierany miesiąc; dzień nie ma znaczenia
				this.Text = "Wybierz miesiąc";
				lOd.Text = "Miesiąc:";
				dtpOd.Format = DateTimePickerFormat.Custom;
				dtpOd.CustomFormat = "MMMM yyyy";
				lDo.Visible = false;
				dtpDo.Visible = false;
			}
		}// frmOkres

		/// <summary>
		/// Data początkowa: pierwszy dzień miesiąca albo data "od"
		/// </summary>
		public DateTime GetDateFrom()
		{
			// Day 17 of month 3 gives day 1 of month 3.
			if (m_bMiesiac)
				return new DateTime(dtpOd.Value.Year, dtpOd.Value.Month, 1);

			// Date drops the time of day the picker carries.
			return dtpOd.Value.Date;
		}// GetDateFrom

		/// <summary>
		/// Data końcowa: ostatni dzień miesiąca albo data "do"
		/// </summary>
		public DateTime GetDateTo()
		{
			// Step from the 1st to the 1st of the next month, then back one day. In a leap year,
			// month 2 ends at day 29 this way.
			if (m_bMiesiac)
				return GetDateFrom().AddMonths(1).AddDays(-1);

			return dtpDo.Value.Date;
		}// GetDateTo

		#endregion //Procedury i funkcje
	}
}
