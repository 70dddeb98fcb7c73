/*
 * A window that lists the readers of one location in a DataGrid and offers add, edit, delete and
 * ping actions. On load it opens an entity context and takes the location of the first PC of the
 * first device. Each refresh reads that location's readers ordered by name. PopulateGrid rebuilds
 * all columns every time: generated data columns with a hidden ID first, then Delete, Edit and
 * Ping button columns whose handlers select the clicked row and look it up by its Guid. Add and
 * Edit open a modal Reader window, which saves through its own context, and then refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BriveLio.Utils;

namespace BriveLio
{
    /// <summary>
    /// Interaction logic for Readers.xaml
    /// </summary>
    public partial class Readers : Window
    {
        /// <summary>
        /// Opened in Window_Loaded, used for every query and delete here, and disposed in
        /// Window_Closing.
        /// </summary>
        private SoldarixClientDBEntities m_soldarixEntities;
        private tblDevices m_device;
        private int m_location_id;

        public Readers()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            m_soldarixEntities = new SoldarixClientDBEntities();
            // First throws InvalidOperationException when there is no device, or when the device
            // has no PC.
            m_device = m_soldarixEntities.tblDevices.First();
            m_location_id = m_device.tblPC.First().location_id;
            PopulateGrid();
        }

        private void PopulateGrid()
        {
            // The query is deferred and runs at ToList below, so each refresh reads current
            // database values. ID is the first property, so its generated column is the first one,
            // which is hidden below.
            var readers = from d in m_soldarixEntities.tblReader
                          where d.location_id == m_location_id
                          orderby d.name
                          select new
                          {
                              ID = d.id,
                              Name = d.name,
                              IP = d.IPAddress,
                              MachineID = d.MachineID,
                              Port = d.Port,
                              Enroller = d.IsEnroller,
                              Entry = d.IsEntry,
                              Exit = d.IsExit
                          };

            //  Remember current selected index before the reset of the ItemsSource
            int index = grdReaders.SelectedIndex;
            // Clearing the source and columns makes generation start fresh and keeps the button
            // columns from piling up across refreshes. The saved index is reapplied at the end;
            // after a delete it may point to another row or past the end.
            grdReaders.ItemsSource = null;
            grdReaders.Columns.Clear();
            grdReaders.AutoGenerateColumns = true;
            // Lets handlers read the row's Guid from SelectedValue.
            grdReaders.SelectedValuePath = "ID";
            grdReaders.ItemsSource = readers.ToList();

            if (grdReaders.Columns.Count > 0)
                grdReaders.Columns[0].Visibility = Visibility.Hidden;    

            // Each template builds a Button in every row. The button's DataContext is that row's
            // item, which the click handlers use to select the row.
            DataGridTemplateColumn deleteColumn = new DataGridTemplateColumn();
            deleteColumn.Header = "";
            FrameworkElementFactory factory = new FrameworkElementFactory(typeof(Button));
            factory.SetValue(Button.ContentProperty, "Delete");
            factory.AddHandler(Button.ClickEvent, new RoutedEventHandler(this.chkDelete_Clicked));
            DataTemplate cellTemplate = new DataTemplate();
            cellTemplate.VisualTree = factory;
            deleteColumn.CellTemplate = cellTemplate;
            grdReaders.Columns.Add(deleteColumn);

            DataGridTemplateColumn editColumn = new DataGridTemplateColumn();
            editColumn.Header = "";
            factory = new FrameworkElementFactory(typeof(Button));
            factory.SetValue(Button.ContentProperty, "Edit");
            factory.AddHandler(Button.ClickEvent, new RoutedEventHandler(this.chkEdit_Clicked));
            cellTemplate = new DataTemplate();
            cellTemplate.VisualTree = factory;
            editColumn.CellTemplate = cellTemplate;
            grdReaders.Columns.Add(editColumn);

            DataGridTemplateColumn pingColumn = new DataGridTemplateColumn();
            pingColumn.Header = "";
            factory = new FrameworkElementFactory(typeof(Button));
            factory.SetValue(Button.ContentProperty, "Ping");
            factory.AddHandler(Button.ClickEvent, new RoutedEventHandler(this.chkPing_Clicked));
            cellTemplate = new DataTemplate();
            cellTemplate.VisualTree = factory;
            pingColumn.CellTemplate = cellTemplate;
            grdReaders.Columns.Add(pingColumn);

            //  Set selected item to original selected index
            grdReaders.SelectedIndex = index;
        }

        private void chkDelete_Clicked(object sender, RoutedEventArgs e)
        {
            // Acts on the clicked button's row, which is selected first.
            grdReaders.SelectedItem = ((FrameworkElement)sender).DataContext;
            // First throws when the row no longer exists in the database.
            tblReaders reader = m_soldarixEntities.tblReader.Where(d => d.id == (Guid)grdReaders.SelectedValue).First();
            m_soldarixEntities.tblReader.Remove(reader);
            m_soldarixEntities.SaveChanges();
            // Refreshes so the grid drops the removed row.
            PopulateGrid();
        }

        private void chkEdit_Clicked(object sender, RoutedEventArgs e)
        {
            Reader readerWin = new Reader();
            grdReaders.SelectedItem = ((FrameworkElement)sender).DataContext;
            // Setting reader_GUID loads the clicked row, which keeps its own location.
            // location_id applies only to new rows.
            readerWin.reader_GUID = (Guid)grdReaders.SelectedValue;
            readerWin.location_id = m_location_id;
            // ShowDialog blocks until the Reader window closes; the refresh then shows what it
            // saved.
            readerWin.ShowDialog();
            readerWin.Close();
            PopulateGrid();
        }

        private void chkPing_Clicked(object sender, RoutedEventArgs e)
        {
            // Pings the clicked button's row, which is selected first.
            grdReaders.SelectedItem = ((FrameworkElement)sender).DataContext;
            // Single throws unless exactly one row has this id.
            tblReaders reader = m_soldarixEntities.tblReader.Single(d => d.id == (Guid)grdReaders.SelectedValue) ;
            // The result only selects which message is shown; nothing is stored.
            if (DeviceStatus.Ping(reader.IPAddress))
            {
                MessageBox.Show("Ping successful...reader communicating", "Ping Successful", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show("Ping failed...reader not answering", "Ping Failed", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            Reader readerWin = new Reader();
            // No reader_GUID is set, so the Reader window creates a new row at this location.
            readerWin.location_id = m_location_id;
            readerWin.ShowDialog();
            readerWin.Close();
            PopulateGrid();
        }

        private void grdReaders_LoadingRow(object sender, DataGridRowEventArgs e)
        {

        }

         private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Shows the owner again before releasing the context.
            if (this.Owner != null)
                this.Owner.Show();
            m_soldarixEntities.Dispose();
        }
   }
}
