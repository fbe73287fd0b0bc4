// Stands in for the control library's expander; WPF's own Expander shows the header and expands and collapses.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
  public class RadExpander : Expander
  {
  }
}
