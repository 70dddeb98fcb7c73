/*
 * Edits the settings of the PC record tied to the first device row. On load it lists capture
 * devices and locations, then copies any existing record into the controls. Saving writes the
 * controls back through the same Entity Framework context and stores the Net2 out string in user
 * settings. A count of validation errors, kept by Validation_Error, gates the save command through
 * Add_CanExecute.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using BriveLio.Utils;
using System.Data.Entity.Validation;
using System.Collections.ObjectModel;
using System.Media;
using BriveLio.Validation;
using System.ComponentModel;

using Microsoft.Expression.Encoder.Devices;

namespace BriveLio
{
    /// <summary>
    /// Interaction logic for Admin.xaml
    /// </summary>
    public partial class Admin : Window
    {
        /// <summary>
        /// One context lives as long as the window, so the device and PC entities loaded in
        /// Window_Loaded are still tracked when Add_Executed calls SaveChanges.
        /// </summary>
        private SoldarixClientDBEntities m_database = new SoldarixClientDBEntities();
        private BriveLio.Validation.Admins _admins = new Validation.Admins();
        
        private tblPCs m_pc;
        private tblDevices m_device;
        /// <summary>
        /// Rises on each Added and falls on each Removed validation event; saving is allowed only
        /// while it is zero.
        /// </summary>
        private int _noOfErrorsOnScreen;

        public Admin()
        {
            this.InitializeComponent();
            this.grid1.DataContext = this._admins;
        }

        private void FindDevices()
        {

            //VideoDevice
            Collection<EncoderDevice> videoDevices = EncoderDevices.FindDevices(EncoderDeviceType.Video);
            Collection<EncoderDevice> audioDevices = EncoderDevices.FindDevices(EncoderDeviceType.Audio);

            // Only device names go into the combo boxes, so a combo's SelectedValue is the name
            // string itself and can match the names stored on the PC record.
            foreach (EncoderDevice device in videoDevices)
            {
                this.cmbVidDvcs.Items.Add(device.Name);
            }

            foreach (EncoderDevice device in audioDevices)
            {
                this.cmbAudDvcs.Items.Add(device.Name);
            }
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Devices are listed before the stored names are selected below; a stored name not in
            // the current list leaves that combo with no selection.
            FindDevices();
            // First needs at least one device row and throws when the table is empty.
            m_device = m_database.tblDevices.Select(d => d).First();
            IOrderedQueryable<tblLocations> locations = from l in m_database.tblLocations
                                                       orderby l.location_name
                                                            select l;

            cmbLocation.DisplayMemberPath = "location_name";
            cmbLocation.SelectedValuePath = "location_id";
            cmbLocation.ItemsSource = locations.ToList();

            // With no PC record yet, the controls keep their defaults and Add_Executed creates the
            // record.
            if (m_device.tblPC.Count > 0)
            {
                m_pc = m_device.tblPC.First();
                cmbLocation.SelectedValue = m_pc.location_id;
                chkSignOut.IsChecked = m_pc.automatic_sign_out;
                txtDoorTiming.Text = m_pc.door_timings.ToString();
                chkDisableCSC.IsChecked = m_pc.mandatory_csc;
                // Shows the saved user value, or the default setting when that value is empty or
                // whitespace.
                txtNet2OutEventStr.Text = string.IsNullOrWhiteSpace(BriveLio.Properties.Settings.Default.Net2_Out_String) ?
                    BriveLio.Properties.Settings.Default.Net2_Out_String_Default : BriveLio.Properties.Settings.Default.Net2_Out_String;
                // The stored time of day is split into two boxes, e.g. 17:30:00 gives "17" and
                // "30".
                txtSignOutHour.Text = m_pc.sign_out_time.Value.Hours.ToString();
                txtSignOutMin.Text = m_pc.sign_out_time.Value.Minutes.ToString();
                cmbVidDvcs.SelectedValue = m_pc.video_device;
                cmbAudDvcs.SelectedValue = m_pc.audio_device;
            }
            SetTimeState();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (this.Owner != null)
            {
                this.Owner.Show();
            }
        }

        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                this._noOfErrorsOnScreen++;
            }
            else
            {
                this._noOfErrorsOnScreen--;
            }
        }

        private void Add_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this._noOfErrorsOnScreen == 0;
            e.Handled = true;
        }

        private void Add_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Same choice as on load: create and attach a record the first time, otherwise update
            // the existing one.
            if (m_device.tblPC.Count == 0)
            {
                m_pc = new tblPCs();
                // The new record takes the device's id as its key.
                m_pc.id = m_device.device_id;
                m_device.tblPC.Add(m_pc);
            }
            else
            {
                m_pc = m_device.tblPC.First();
            }
            m_pc.location_id = (int) cmbLocation.SelectedValue;
            m_pc.automatic_sign_out = (bool) chkSignOut.IsChecked;
            m_pc.door_timings = Convert.ToInt32(txtDoorTiming.Text);
            m_pc.mandatory_csc = (bool)chkDisableCSC.IsChecked;
            // Seconds are always zero; hour 17 and minute 30 give 17:30:00.
            m_pc.sign_out_time = new TimeSpan(Convert.ToInt32(txtSignOutHour.Text), Convert.ToInt32(txtSignOutMin.Text), 0);
            m_pc.video_device = (string) cmbVidDvcs.SelectedValue;
            m_pc.audio_device = (string)cmbAudDvcs.SelectedValue;

            // The record is saved before the Net2 setting, so the setting is written only if
            // SaveChanges does not throw, and only when its text changed.
            m_database.SaveChanges();

            if (BriveLio.Properties.Settings.Default.Net2_Out_String != txtNet2OutEventStr.Text)
            {
                BriveLio.Properties.Settings.Default.Net2_Out_String = txtNet2OutEventStr.Text;
                BriveLio.Properties.Settings.Default.Save();
            }
            
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void SetTimeState()
        {
            // The time boxes are editable only while automatic sign-out is ticked; this runs on
            // load and on each click of that box.
            txtSignOutHour.IsEnabled = (bool)chkSignOut.IsChecked;
            txtSignOutMin.IsEnabled = (bool)chkSignOut.IsChecked;
        }



        private void chkSignOut_Click(object sender, RoutedEventArgs e)
        {
            SetTimeState();
        }

        private void btnAbout_Click(object sender, RoutedEventArgs e)
        {
            About about = new About();
            about.ShowDialog();
        }
    }
}
