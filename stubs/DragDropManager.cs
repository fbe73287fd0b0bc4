// Stands in for the control library's drag and drop manager: it watches an element for the drag gesture, runs
// WPF's own drag and drop, shows the drag visual beside the pointer and hands WPF's drops on to the drop handlers.
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Telerik.Windows.DragDrop
{
  public static class DragDropManager
  {
    // Keeps the drag visual off the pointer, so that the drop target under it stays the element below.
    private const double VisualOffset = 20;

    public static void AddDragInitializeHandler(UIElement element, EventHandler<DragInitializeEventArgs> handler)
    {
      Point? start = null;
      // Preview events arrive before the expander's header button marks the mouse events handled.
      element.PreviewMouseLeftButtonDown += (sender, e) => start = e.GetPosition(element);
      element.PreviewMouseMove += (sender, e) =>
      {
        if (start == null || e.LeftButton != MouseButtonState.Pressed)
        {
          start = null;
          return;
        }

        var moved = e.GetPosition(element) - start.Value;
        if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance
          && Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
        {
          return;
        }

        start = null;
        var args = new DragInitializeEventArgs();
        handler(element, args);
        if (args.AllowedEffects != DragDropEffects.None)
        {
          DoDrag(element, args);
        }
      };
    }

    public static void AddDropHandler(UIElement element, EventHandler<DragEventArgs> handler)
    {
      element.Drop += (sender, e) => handler(element, new DragEventArgs() { OriginalSource = e.OriginalSource });
    }

    private static void DoDrag(UIElement element, DragInitializeEventArgs args)
    {
      var window = Window.GetWindow(element);
      var popup = new Popup() { Child = args.DragVisual, PlacementTarget = window, Placement = PlacementMode.Relative };
      // The mouse position that WPF reports stands still during a drag, so the system cursor is read instead.
      GiveFeedbackEventHandler follow = (sender, e) =>
      {
        var cursor = System.Windows.Forms.Control.MousePosition;
        var point = window.PointFromScreen(new Point(cursor.X, cursor.Y));
        popup.HorizontalOffset = point.X + VisualOffset;
        popup.VerticalOffset = point.Y + VisualOffset;
      };
      follow(element, null);
      popup.IsOpen = true;
      element.GiveFeedback += follow;
      // The header button gives up the mouse, so that it is not left pressed once the drag is over.
      Mouse.Capture(null);
      System.Windows.DragDrop.DoDragDrop(element, element, args.AllowedEffects);
      element.GiveFeedback -= follow;
      popup.IsOpen = false;
    }
  }

  public class DragInitializeEventArgs : EventArgs
  {
    public bool Handled { get; set; }

    public DragDropEffects AllowedEffects { get; set; }

    public UIElement DragVisual { get; set; }
  }

  public class DragEventArgs : EventArgs
  {
    public object OriginalSource { get; set; }
  }
}
