// Stands in for the control library's visual tree extension that finds an element's nearest ancestor of a type.
using System.Windows;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
  public static class ParentOfTypeExtensions
  {
    public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
    {
      var parent = VisualTreeHelper.GetParent(element);
      while (parent != null && !(parent is T))
      {
        parent = VisualTreeHelper.GetParent(parent);
      }

      return parent as T;
    }
  }
}
