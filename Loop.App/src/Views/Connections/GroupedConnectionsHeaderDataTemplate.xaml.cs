/*
 * A data template whose content comes from its paired XAML markup, which is compiled at build time
 * and loaded when an instance is constructed.
 */
using Loop.App.Pages;
using Loop.App.Utilities;
using Loop.Core.Social.Connections;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Dto.Enum;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Connections
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GroupedConnectionsHeaderDataTemplate : DataTemplate
    {
        public GroupedConnectionsHeaderDataTemplate()
        {
            // Loads the compiled XAML content into this template; without this call the template
            // has nothing to create.
            InitializeComponent();
        }
    }
}
