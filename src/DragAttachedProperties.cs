using FirstFloor.ModernUI.Windows.Controls;
using System.Windows.Controls;
using System.Windows;

namespace App.Holders
{
    /// <summary>
    /// Attached flags stored on each item rather than on this class; both read false until a setter
    /// runs.
    /// </summary>
    public static class DragAttachedProperties
    {
        //needs to registered since we are using attached properties
        public static readonly DependencyProperty IsBeingDraggedProperty = DependencyProperty.RegisterAttached("IsBeingDragged", typeof(bool), typeof(DragAttachedProperties), new FrameworkPropertyMetadata(false));
        public static readonly DependencyProperty IsUnderDragCursorProperty = DependencyProperty.RegisterAttached("IsUnderDragCursor", typeof(bool), typeof(DragAttachedProperties), new FrameworkPropertyMetadata(false));



        //standard wrapper for attached property get
        public static bool GetIsBeingDragged(ListViewItem item)
        {
            // The cast never fails because the property is registered as bool with a bool default.
            return (bool)item.GetValue(IsBeingDraggedProperty);
        }

        //standard wrapper for attached property set
        //either internal so other classes in this assembly can use it, or private
        internal static void SetIsBeingDragged(DataGridRow item, bool value)
        {
            // Setters are internal and take rows, so code outside this assembly can read the flags
            // but not change them.
            item.SetValue(IsBeingDraggedProperty, value);
        }



        //standard wrapper for attached property get
        public static bool GetIsUnderDragCursor(ListViewItem item)
        {
            return (bool)item.GetValue(IsUnderDragCursorProperty);
        }

        //standard wrapper for attached property set
        //either internal so other classes in this assembly can use it, or private
        internal static void SetIsUnderDragCursor(DataGridRow item, bool value)
        {
            item.SetValue(IsUnderDragCursorProperty, value);
        }
    }

}
