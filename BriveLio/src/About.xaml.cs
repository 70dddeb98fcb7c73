using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data.Entity.Validation;
using System.Reflection;
using System.Windows.Markup;

namespace BriveLio
{
    /// <summary>
    /// Interaction logic for About.xaml
    /// </summary>
    public partial class About : Window
    {
        private SoldarixClientDBEntities m_soldarixEntities;
        public About()
        {
            InitializeComponent();
            
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The context is opened for this one read and disposed before the reflection work
            // below.
            m_soldarixEntities = new SoldarixClientDBEntities();
            
            // Reads the first device row only; with an empty tblDevices table the id shows as 0.
            int deviceId = m_soldarixEntities.tblDevices.Select(d => d.device_id).FirstOrDefault();
            m_soldarixEntities.Dispose();

            Assembly assembly;
            System.Attribute fileVersionAttribute;
            System.Attribute descriptionAttribute;
            System.Attribute companyAttribute;
            System.Attribute copyrightAttribute;

            assembly = System.Reflection.Assembly.GetExecutingAssembly();
            fileVersionAttribute = System.Attribute.GetCustomAttribute(assembly, typeof(AssemblyFileVersionAttribute));
            descriptionAttribute = System.Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute));
            companyAttribute = System.Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute));
            copyrightAttribute = System.Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));
            
            this.lblDesc.Content = ((AssemblyDescriptionAttribute)descriptionAttribute).Description;
            this.lblAssemblyVer.Content = ((AssemblyFileVersionAttribute)fileVersionAttribute).Version + " (Device Id: "+ deviceId + ")";
            this.lblCopyright.Content = ((AssemblyCopyrightAttribute)copyrightAttribute).Copyright + "  " + ((AssemblyCompanyAttribute)companyAttribute).Company;
            // Location is the full path of the loaded assembly file.
            this.textBoxAppPath.Text = assembly.Location;
        }

        private void btnClick_DownloadUpdate(object sender, RoutedEventArgs e)
        {
            Filedownload downloadForm = new Filedownload();
            // ShowDialog blocks here until the download window is closed, so this handler returns
            // only after the download step ends.
            downloadForm.ShowDialog();
            downloadForm.Close();
        }
    }
}
