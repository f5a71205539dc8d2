/*
 * A form that fetches a user's lectures from the schedule web service in its constructor and lists
 * them in a details view, sorted by weekday, then by start time. A failed call shows the
 * connection error and leaves the list empty, while a null or empty reply shows a single
 * placeholder row. Return only closes the form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SELRIVEX.webservices.schedule;

namespace SELRIVEX
{
    public class Schedule : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemReturn;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ListView listSchedule;
        private System.Windows.Forms.ColumnHeader columnDay;
        private System.Windows.Forms.ColumnHeader columnTime;
        private System.Windows.Forms.ColumnHeader columnTitle;
        private System.Windows.Forms.ColumnHeader columnType;
        private System.Windows.Forms.ColumnHeader columnRoom;
        private System.Windows.Forms.ColumnHeader columnWeeks;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemReturn = new System.Windows.Forms.MenuItem();
            this.lblTitle = new System.Windows.Forms.Label();
            this.listSchedule = new System.Windows.Forms.ListView();
            this.columnDay = new System.Windows.Forms.ColumnHeader();
            this.columnTime = new System.Windows.Forms.ColumnHeader();
            this.columnTitle = new System.Windows.Forms.ColumnHeader();
            this.columnType = new System.Windows.Forms.ColumnHeader();
            this.columnRoom = new System.Windows.Forms.ColumnHeader();
            this.columnWeeks = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemReturn);
            // 
            // menuItemReturn
            // 
            this.menuItemReturn.Text = "Return";
            this.menuItemReturn.Click += new System.EventHandler(this.menuItemReturn_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(240, 24);
            this.lblTitle.Text = "Weekly Schedule";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listSchedule
            // 
            this.listSchedule.Columns.Add(this.columnDay);
            this.listSchedule.Columns.Add(this.columnTime);
            this.listSchedule.Columns.Add(this.columnTitle);
            this.listSchedule.Columns.Add(this.columnType);
            this.listSchedule.Columns.Add(this.columnRoom);
            this.listSchedule.Columns.Add(this.columnWeeks);
            this.listSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listSchedule.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.listSchedule.FullRowSelect = true;
            this.listSchedule.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listSchedule.Location = new System.Drawing.Point(0, 24);
            this.listSchedule.Name = "listSchedule";
            this.listSchedule.Size = new System.Drawing.Size(240, 244);
            this.listSchedule.TabIndex = 0;
            this.listSchedule.View = System.Windows.Forms.View.Details;
            // 
            // columnDay
            // 
            this.columnDay.Text = "Day";
            this.columnDay.Width = 70;
            // 
            // columnTime
            // 
            this.columnTime.Text = "Time";
            this.columnTime.Width = 75;
            // 
            // columnTitle
            // 
            this.columnTitle.Text = "Title";
            this.columnTitle.Width = 120;
            // 
            // columnType
            // 
            this.columnType.Text = "Type";
            this.columnType.Width = 60;
            // 
            // columnRoom
            // 
            this.columnRoom.Text = "Room";
            this.columnRoom.Width = 55;
            // 
            // columnWeeks
            // 
            this.columnWeeks.Text = "Weeks";
            this.columnWeeks.Width = 60;
            // 
            // Schedule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(240, 268);
            // The list is added first so that it fills the space left below the docked title.
            this.Controls.Add(this.listSchedule);
            this.Controls.Add(this.lblTitle);
            this.Menu = this.mainMenu1;
            this.Name = "Schedule";
            this.ResumeLayout(false);

        }
        #endregion

        public Schedule(string username)
        {
            InitializeComponent();

            this.Text = AppSettings.AppTitle;

            Appointment[] lectures;
            try
            {
                ScheduleService scheduleService = new ScheduleService();
                scheduleService.Url = AppSettings.WebServiceUrl + "/" + AppSettings.ScheduleServiceName;
                // The call blocks inside the constructor, so the form cannot be shown until the
                // service answers or fails.
                lectures = scheduleService.GetLectures(username);
            }
            catch (Exception)
            {
                Main.ShowConnectionError();
                Cursor.Current = Cursors.Default;
                return;
            }

            if (lectures == null || lectures.Length == 0)
            {
                // The placeholder fills only the Day column, leaving the other five columns blank.
                listSchedule.Items.Add(new ListViewItem("No lectures found..."));
            }
            else
            {
                // Monday first: shifting the DayOfWeek value by 6 (mod 7) puts Sunday last.
                var ordered = lectures.OrderBy(a => ((int)a.Day + 6) % 7)
                    .ThenBy(a => a.StartHour)
                    .ThenBy(a => a.StartMinute);

                // With DayOfWeek numbering, Monday (1) maps to 0 and Sunday (0) maps to 6;
                // lectures with the same day and start time keep the service's order, because
                // LINQ's OrderBy sorts stably.
                foreach (Appointment a in ordered)
                {
                    ListViewItem li = new ListViewItem(a.Day.ToString());
                    // Each part is padded to two digits, so 9, 5, 10 and 45 give "09:05-10:45".
                    li.SubItems.Add(string.Format("{0:00}:{1:00}-{2:00}:{3:00}",
                        a.StartHour, a.StartMinute, a.EndHour, a.EndMinute));
                    li.SubItems.Add(a.Title);
                    li.SubItems.Add(a.AppointmentType.ToString());
                    li.SubItems.Add(a.Room);
                    li.SubItems.Add(a.WeeksString);
                    listSchedule.Items.Add(li);
                }
            }

            // Reached only on success; the failure path resets the cursor itself before it
            // returns, so a wait cursor that is current while the form is built ends in either
            // case.
            Cursor.Current = Cursors.Default;
        }

        private void menuItemReturn_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
