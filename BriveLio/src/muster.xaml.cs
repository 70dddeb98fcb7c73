using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BriveLio.Utils;

namespace BriveLio
{
	public partial class Muster
	{
		SoldarixClientDBEntities m_soldarixEntities;
		bool m_isFormLoaded;

		// --------------------------------------------------------------------
		/// <summary>
		/// Muster Constructor
		/// </summary>
		public Muster()
		{
			InitializeComponent();
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// Muster Window Loaded Event
		/// , populate data grid. 
		/// </summary>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			m_soldarixEntities = new SoldarixClientDBEntities();

			try
			{
				// When no open sign-ins exist, Min has no rows to work on and throws. The catch
				// then falls back to today's date.
				datePicker_Start.SelectedDate =
					m_soldarixEntities.tblTimes.Where(d => d.logoff_date == null)
					                .Min(d => d.login_date)
					                .Date;
			}
			catch (Exception)
			{
				datePicker_Start.SelectedDate = DateTime.Now.Date.AddHours(0).AddMinutes(0).AddSeconds(0);
			}

			// Ending at 23:59:59 lets the inclusive login_date filter take in the whole of today.
			// For example, a sign-in at 17:30 today still shows.
			datePicker_End.SelectedDate = DateTime.Now.Date.AddHours(23).AddMinutes(59).AddSeconds(59);

			LoadGrid();
			// This is set only after the first load. The date and radio events raised while the
			// window initialises therefore don't trigger extra reloads.
			m_isFormLoaded = true;
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// Loads the muster report data grid
		/// </summary>
		private void LoadGrid()
		{
			try
			{
				// Nothing to load, lets move on, there is nothing to see here
				if (grdMuster == null)
				{
					return;
				}

				// First clear the source
				grdMuster.ItemsSource = null;
				// Columns are cleared so auto-generation and the button column are rebuilt fresh
				// on every load.
				grdMuster.Columns.Clear();

				// Now populate source
				grdMuster.AutoGenerateColumns = true;
				grdMuster.SelectedValuePath = "ID";

				// The chosen To day counts whole, up to midnight after it.
				DateTime? end = datePicker_End.SelectedDate?.Date.AddDays(1);
				// The Include paths name the navigation properties loaded with each record.
				var data = m_soldarixEntities.tblTimes
				                           .Include("tblSuppliers")
				                           .Include("tblUsers")
				                           .Include("tblUserType")
				                           .Where(d => d.login_date >= datePicker_Start.SelectedDate &&
				                                       d.login_date < end)
				                           .Select(d => new
				                                            {
				                                                ID = d.time_guid,
				                                                First_Name = d.tblUser.first_name,
				                                                Last_Name = d.tblUser.last_name,
				                                                Mobile_No = d.tblUser.mobile,
				                                                User_Type = d.tblUser.tblUserTypes.user_type_name,
				                                                Supplier = d.tblUser.tblSuppliers.supplier_name,
				                                                Sign_in = d.login_date,
				                                                Sign_in_device = d.login_reader,
				                                                Sign_out = d.logoff_date,
				                                                Sign_out_device = d.logoff_reader,
				                                                d.user_guid
				                                            });

				// Sign in only (not yet signed out)
                if (this.rb_SignInOnly.IsChecked.Value)
				{
					// Only records with no sign-out time remain.
					data = data.Where(d => d.Sign_out == null);
				}
				// The search runs only from three characters on. Names and supplier are joined
				// with no separator, so a term can match across them. For example, "nSmi" matches
				// John Smith.
				if (this.textBox_Search.Text.Length > 2)
				{
                    // This is part of the LINQ query, so the Contains test runs in the database.
                    data = data.Where(d => (d.First_Name + d.Last_Name + d.Supplier).Contains(this.textBox_Search.Text));
				}

				if (rb_SortLogin.IsChecked.Value)
				{
					data = data.OrderByDescending(d => d.Sign_in);
				}
				else if (this.rb_SortSupplier.IsChecked.Value)
				{
					// Supplier ordering sorts by supplier, then first name, then last name, then
					// newest sign-in first.
					data = data.OrderBy(d => d.Supplier).ThenBy(d => d.First_Name).ThenBy(d => d.Last_Name).ThenByDescending(d => d.Sign_in);
				}
				else if (this.rb_SortName.IsChecked.Value)
				{
					// Name ordering sorts by first name, then last name, then supplier, then
					// newest sign-in first.
					data = data.OrderBy(d => d.First_Name).ThenBy(d => d.Last_Name).ThenBy(d => d.Supplier).ThenByDescending(d => d.Sign_in);
				}

				// Finally materialize data into a temporary variable with .ToList(), by default it'll be lazy loaded
				var results = data.ToList();
                if (results != null && results.Count > 0)
                {
                    if (this.cb_LastInOut.IsChecked.Value)
                    {
                        try
                        {
                            // This keeps one row per user per calendar day, the latest sign-in. A
                            // user signed in at 08:00 and 13:00 on the same day shows only the
                            // 13:00 row. The grouping runs in memory on the already materialised
                            // list.
                            grdMuster.ItemsSource =
                                results.GroupBy(t => new { t.user_guid, t.Sign_in.Date })
                                    .Select(times => times.OrderByDescending(s => s.Sign_in).FirstOrDefault());
                        }
                        catch (Exception ex)
                        {
                            // Show all grouped in/out if there is an error
                            MiscFunctions.UpdateLogFile("Filter last sign in error: " + ex.ToString());
                            grdMuster.ItemsSource = results;
                        }
                    }
                    else
                    {
                        grdMuster.ItemsSource = results;
                    }
                }
                else
                {
                    grdMuster.ItemsSource = results;
                }

				// The count is taken after every filter, including the per-day grouping, so it
				// matches the rows shown.
				Title = "Muster Report - Total Users Signed In " + this.grdMuster.Items.Count;

				if (this.grdMuster.Items.Count > 0)
				{
					grdMuster.SelectedValuePath = "ID";
					// Column positions follow the property order of the projection above, so index
					// 0 is ID and index 10 is user_guid. Reordering or adding properties there
					// shifts every index used here and in printing.
					grdMuster.Columns[0].Visibility = Visibility.Hidden;
					grdMuster.Columns[10].Visibility = Visibility.Hidden;

					// Make a new column and set the template
					DataGridTemplateColumn templateColumn = new DataGridTemplateColumn();
					templateColumn.Header = "";
					FrameworkElementFactory buttonTemplate =
						new FrameworkElementFactory(typeof(Button));

					buttonTemplate.SetValue(ContentProperty, "Sign Out");
					buttonTemplate.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(this.chkSignOut_Clicked));
					DataTemplate newCellTemplate = new DataTemplate();
					newCellTemplate.VisualTree = buttonTemplate;
					templateColumn.CellTemplate = newCellTemplate;
					grdMuster.Columns.Add(templateColumn);

					templateColumn.Header = "";
					grdMuster.Columns[1].Header = "First Name";
					grdMuster.Columns[2].Header = "Last Name";
					grdMuster.Columns[3].Header = "Mobile No.";
					grdMuster.Columns[4].Header = "User Type";
					grdMuster.Columns[5].Header = "Supplier";
					grdMuster.Columns[6].Header = "Sign-In";
					grdMuster.Columns[7].Header = "Sign-In Zone";
					grdMuster.Columns[8].Header = "Sign-Out";
					grdMuster.Columns[9].Header = "Sign-Out Zone";
				}
			}
			catch (Exception ex)
			{
				new SoldarixException("Muster LoadGrid: Exception - " + ex.Message, ex, true);
			}
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// What action to do when the sign-out button of a grid row is clicked
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void chkSignOut_Clicked(object sender, RoutedEventArgs e)
		{
			// The clicked button's row is selected first, so its ID comes through
			// SelectedValuePath.
			this.grdMuster.SelectedItem = ((FrameworkElement)sender).DataContext;
			tblTimes time = m_soldarixEntities.tblTimes.Single(d => d.time_guid == (Guid)this.grdMuster.SelectedValue);

			// An already closed record is left untouched, so the first sign-out time is never
			// overwritten.
			if (!time.logoff_date.HasValue)
			{
				// Manually Sign Out this person
				time.logoff_date = DateTime.Now;
				// This reader text marks the sign-out as done by hand in the grid.
				time.logoff_reader = "Manual Signout";

				m_soldarixEntities.SaveChanges();
				// The reload drops the row when "Signed in only" is selected.
				LoadGrid();
			}
			else
			{
				MessageBox.Show("This user is already signed out", "Information");
			}
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// The chk evacuate_ clicked.
		/// </summary>
		private void chkEvacuate_Clicked(object sender, RoutedEventArgs e)
		{
			MessageBox.Show("Will be marked as Evacuated");
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// Closes the muster window
		/// </summary>
		private void btnClose_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// When the muster window is closing, we bring the main form back
		/// </summary>
		private void Window_Closing(object sender, CancelEventArgs e)
		{
			if (Owner != null)
			{
				// The owner window is shown again as this one closes.
				Owner.Show();
			}
			m_soldarixEntities.Dispose();
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// Prints the muster report to printer
		/// </summary>
		private void btnPrint_Click(object sender, RoutedEventArgs e)
		{
			PrintDialog printDialog = new PrintDialog();

			// ShowDialog returns a nullable bool. Only an explicit false cancels here.
			if (printDialog.ShowDialog() == false)
			{
				return;
			}

            // Sign-In ordering prints the screen grid as shown. Name and Supplier ordering print
            // one document per supplier instead.
            if (this.rb_SortLogin.IsChecked.Value)
            {
                // Print in the shown order if it's the master in/out (login date)
                PrintMusterReportBySignIn(printDialog);
            }
            else
            {
                // Print splitted in sub-contractors if using the other forms of ordering
                PrintMusterReportGroupedBySubContractors(printDialog);
            }

			MessageBox.Show("Report printed...please check printer output tray");
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// Opens doors connected to **this machine** for a permanent
		/// </summary>
		private void btnOpenAllDoors_Click(object sender, RoutedEventArgs e)
		{
			int count = 0;

			if (Utils.Net2.Net2Client != null)
			{
				// With no Net2 client or no door list, the count stays 0 and the message reports 0
				// doors.
				Paxton.Net2.OemClientLibrary.IDoors doors = Utils.Net2.Net2Client.ViewDoors();
				if (doors != null)
				{
					foreach (Paxton.Net2.OemClientLibrary.IDoorView doorView in doors.DoorsList())
					{
						// The count tallies doors a command was sent to; no result from the door
						// is checked.
						BriveLio.Utils.Net2.Net2Client.HoldDoorOpen(doorView.Address);
						count++;
					}
				}
			}

			MessageBox.Show(String.Format("{0} doors opened. These will stay open until closed.", count));
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// Closes all doors that are **connected to this machine**
		/// </summary>
		private void btnCloseAllDoors_Click(object sender, RoutedEventArgs e)
		{
			int count = 0;

			if (Utils.Net2.Net2Client != null)
			{
				Paxton.Net2.OemClientLibrary.IDoors doors = Utils.Net2.Net2Client.ViewDoors();
				if (doors != null)
				{
					foreach (Paxton.Net2.OemClientLibrary.IDoorView doorView in doors.DoorsList())
					{
						BriveLio.Utils.Net2.Net2Client.CloseDoor(doorView.Address);
						count++;
					}
				}
			}

			MessageBox.Show(String.Format("{0} doors closed", count));
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// Sort muster report by ascending/descending
		/// </summary>
		private void rb_Sort_Checked(object sender, RoutedEventArgs e)
		{
			// When the form is loading, it generates events, the form must be finished loaded
			if (m_isFormLoaded)
			{
				LoadGrid();
			}
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// rb_Include_Checked - Filter by data we want to include (sign in/out)
		/// </summary>
		private void rb_Include_Checked(object sender, RoutedEventArgs e)
		{
			// When the form is loading, it generates events, the form must be finished loaded
			if (m_isFormLoaded)
			{
				LoadGrid();
			}
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// Datepicker selection changed event - use to filter date
		/// </summary>
		private void datePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
		{
			// When the form is loading, it generates events, the form must be finished loaded
			if (m_isFormLoaded)
			{
				LoadGrid();
			}
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// When the search text box changes, we reload the grid
		/// </summary>
		private void textBox_Search_TextChanged(object sender, TextChangedEventArgs e)
		{
			// Text shorter than three characters does not reload. Shrinking the search to two
			// characters keeps the last filtered list until Clear is pressed.
			if (m_isFormLoaded && this.textBox_Search.Text.Length > 2)
			{
				LoadGrid();
			}
		}

		// --------------------------------------------------------------------
		private void OnAutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
		{
			// Both nullable and plain DateTime columns get the day-first format, for example
			// 05/03/2024 14:07.
			if (e.PropertyType == typeof(DateTime?) ||
				e.PropertyType == typeof(DateTime))
			{
				((e.Column as DataGridTextColumn).Binding as System.Windows.Data.Binding).StringFormat =
					"dd/MM/yyyy HH:mm";
			}
			e.Column.CanUserSort = true;
			e.Column.SortMemberPath = e.PropertyName;
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// Clears the search box and reloads the grid
		/// </summary>
		private void button_ClearSearch_Click(object sender, RoutedEventArgs e)
		{
			this.textBox_Search.Text = "";
			LoadGrid();
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// When the window is resized, keep it centered
		/// </summary>
		private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			// The window is re-centred on the work area, which excludes the taskbar, each time it
			// is resized.
			this.Top = (SystemParameters.WorkArea.Height - this.Height) / 2;
			this.Left = (SystemParameters.WorkArea.Width - this.Width) / 2;
		}

        // --------------------------------------------------------------------
        /// <summary>
        /// Prints a master report based on all user sign in/out
        /// </summary>
        /// <param name="printDialog">
        /// The print dialog.
        /// </param>
        private void PrintMusterReportBySignIn(PrintDialog printDialog)
        {
            // When printing, the sign-out zone and the sign-out button are hidden (but not on screen)
            if (grdMuster.Columns.Count > 10)
            {
                try
                {
                    Size pageSize = new System.Windows.Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight);
                    CustomDataGridDocumentPaginator paginator = new CustomDataGridDocumentPaginator(grdMuster, "Muster Report", "", pageSize, new Thickness(30, 20, 30, 20));

                    // Both indexes assume the on-screen layout built in LoadGrid: 9 is Sign-Out
                    // Zone and 11 is the button column. The finally block restores them even when
                    // printing throws.
                    grdMuster.Columns[9].Visibility = Visibility.Hidden; // Out-zone
                    grdMuster.Columns[11].Visibility = Visibility.Hidden; // Sign-out button

                    printDialog.PrintDocument(paginator, "Grid");
                }
                finally
                {
                    // Back to screen view
                    grdMuster.Columns[9].Visibility = Visibility.Visible;
                    grdMuster.Columns[11].Visibility = Visibility.Visible;
                }
            }
        }

        // --------------------------------------------------------------------
        /// <summary>
        /// Prints one report per supplier, listing the users of that supplier who are still signed in
        /// </summary>
        /// <param name="printDialog">
        /// The print dialog.
        /// </param>
        private void PrintMusterReportGroupedBySubContractors(PrintDialog printDialog)
        {
            // Only open sign-ins count. Each supplier name and guid pair becomes one printed
            // document, ordered by the group key.
            var suppliers = m_soldarixEntities.tblTimes.
                                    Where(time => time.logoff_date == null).
                                    GroupBy(t => new { supplier_name = t.tblUser.tblSuppliers.supplier_name, t.supplier_guid }).
                                    OrderBy(g => g.Key).
                                    Select(g => new
                                                    {
                                                        supplier_guid = g.Key.supplier_guid,
                                                        supplier_name = g.Key.supplier_name
                                                    });

            int iCount = 0;
            // The total is queried once, up front, to number the documents as n of total.
            int total = suppliers.Count();

            foreach (var sc in suppliers)
            {
                // Rows are grouped per user, sign-in reader and other shown fields, with the
                // latest sign-in kept per group. A user who signed in at two readers appears
                // twice.
                var data = m_soldarixEntities.tblTimes.
                                Where(time => time.supplier_guid == sc.supplier_guid &&
                                              time.logoff_date == null).
                                GroupBy(time => new
                                                    {
                                                        uid = time.user_guid,
                                                        Name = time.tblUser.first_name + " " + time.tblUser.last_name,
                                                        Mobile = time.tblUser.mobile,
                                                        SignIn_Location = time.login_reader,
                                                        UserType = time.tblUser.tblUserTypes.user_type_name
                                                    }).
                                Select(g => new
                                                {
                                                    user_guid = g.Key.uid,
                                                    Name = g.Key.Name,
                                                    Mobile = g.Key.Mobile,
                                                    User_Type = g.Key.UserType,
                                                    Sign_In =
                                                        g.Max(t => t.login_date),
                                                    Sign_In_Zone = g.Key.SignIn_Location
                                                }).
                                OrderBy(d => d.Name);

                grdMusterPrint.ItemsSource = null;
                grdMusterPrint.Columns.Clear();
                // Now populate source
                grdMusterPrint.AutoGenerateColumns = true;

                // The list is materialised here so the per-day grouping below runs in memory.
                var results = data.ToList();
                if (results != null && results.Count > 0)
                {
                    if (this.cb_LastInOut.IsChecked.Value)
                    {
                        try
                        {
                            // This works as in LoadGrid: one row per user per day, the latest
                            // sign-in.
                            grdMusterPrint.ItemsSource =
                                results.GroupBy(t => new { t.user_guid, t.Sign_In.Date })
                                    .Select(times => times.OrderByDescending(s => s.Sign_In).FirstOrDefault());
                        }
                        catch (Exception ex)
                        {
                            // Show all grouped in/out if there is an error
                            MiscFunctions.UpdateLogFile("Filter last sign in error: " + ex.ToString());
                            grdMusterPrint.ItemsSource = results;
                        }
                    }
                    else
                    {
                        grdMusterPrint.ItemsSource = results;
                    }
                }
                else
                {
                    grdMusterPrint.ItemsSource = results;
                }

                // The print grid's columns are set up before the paginator reads them.
                SetupPrintDataGrid();

                // Print to the specific Printer
                var printDocTitle = "Muster Report (" + (++iCount) + "/" + total + ") - " + sc.supplier_name;

                Size pageSize = new Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight);
                CustomDataGridDocumentPaginator paginator = new CustomDataGridDocumentPaginator(grdMusterPrint,
                                                                                                printDocTitle,
                                                                                                sc.supplier_name + " (" +
                                                                                                this.grdMusterPrint.Items.Count + ")",
                                                                                                pageSize,
                                                                                                new Thickness(30,
                                                                                                              20,
                                                                                                              30,
                                                                                                              20));

                printDialog.PrintDocument(paginator, printDocTitle);
            } // end foreach loop
        }

        private void SetupPrintDataGrid()
        {
            // The title keeps the count of the screen grid, not that of the supplier just printed.
            Title = "Muster Report - Total Users Signed In " + this.grdMuster.Items.Count;

            if (grdMusterPrint.Items.Count > 0)
            {
                grdMusterPrint.SelectedValuePath = "ID";
                // Column 0 is user_guid here; the print projection has no ID property.
                grdMusterPrint.Columns[0].Visibility = Visibility.Hidden;
                grdMusterPrint.Columns[1].Header = "Name";
                grdMusterPrint.Columns[2].Header = "Mobile No.";
                grdMusterPrint.Columns[3].Header = "User Type";   
                grdMusterPrint.Columns[4].Header = "Sign-In";
                grdMusterPrint.Columns[5].Header = "Sign-In Zone";
            }
        }

        private void cb_LastInOut_Unchecked(object sender, RoutedEventArgs e)
        {
            LoadGrid(); // reload weho grid
        }

        private void cb_LastInOut_Checked(object sender, RoutedEventArgs e)
        {
            LoadGrid(); // reload weho grid
        }
	} // -- end class Muster
} // -- end namespace
