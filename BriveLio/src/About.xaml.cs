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
            m_soldarixEntities = new SoldarixClientDBEntities();
            
            // Reads the first device row only; with an empty tblDevices table the id shows as 0.
            int deviceId = m_soldarixEntities.tblDevices.Select(d => d.device_id).FirstOrDefault();
            m_soldarixEntities.Dispose();

            Assembly MyAssembly;
            System.Attribute MyAttribute;
            System.Attribute MyAttribute2;
            System.Attribute MyAttribute3;
            System.Attribute MyAttribute4;
            System.Attribute MyAttribute5;

            MyAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            MyAttribute = System.Attribute.GetCustomAttribute(MyAssembly, typeof(AssemblyFileVersionAttribute));
            MyAttribute2 = System.Attribute.GetCustomAttribute(MyAssembly, typeof(AssemblyTitleAttribute));
            MyAttribute3 = System.Attribute.GetCustomAttribute(MyAssembly, typeof(AssemblyDescriptionAttribute));
            MyAttribute4 = System.Attribute.GetCustomAttribute(MyAssembly, typeof(AssemblyCompanyAttribute));
            MyAttribute5 = System.Attribute.GetCustomAttribute(MyAssembly, typeof(AssemblyCopyrightAttribute));
            
            // Each cast assumes the attribute is declared on the assembly; GetCustomAttribute
            // returns null when it is absent, and the access then throws.
            this.lblDesc.Content = ((AssemblyDescriptionAttribute)MyAttribute3).Description;
            this.lblAssemblyVer.Content = ((AssemblyFileVersionAttribute)MyAttribute).Version + " (Device Id: "+ deviceId + ")";
            this.lblCopyright.Content = ((AssemblyCopyrightAttribute)MyAttribute5).Copyright + "  " + ((AssemblyCompanyAttribute)MyAttribute4).Company;
            this.textBoxAppPath.Text = MyAssembly.Location;
        }

        private void btnClick_DownloadUpdate(object sender, RoutedEventArgs e)
        {
            Filedownload downloadForm = new Filedownload();
            // ShowDialog blocks until the download window closes, so the Close call after it runs
            // on a window that has already closed.
            downloadForm.ShowDialog();
            downloadForm.Close();
        }
    }
}
