/*
 * Carries the details of an item drag within an observable collection to event handlers, and
 * converts the current screen cursor position into coordinates relative to a given visual. The
 * event args are built inside the assembly with the collection, the dragged item, its old and new
 * index and the allowed effects. The handler reports its chosen result back through Effect.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;

namespace App.Holders
{
    public sealed class ItemDragEventArgs<T> : EventArgs where T : class
    {
        private ObservableCollection<T> youtubeVideoInfo;

        private T itemDropped;
        private int draggedItemIndex, droppedItemIndex;
        private DragDropEffects allowedEffects, effect;

        internal ItemDragEventArgs(ObservableCollection<T> collection, T itemToDrag, int draggedItemIndex, int droppedItemIndex, DragDropEffects allowedEffects)
        {
            this.youtubeVideoInfo = collection;
            this.itemDropped = itemToDrag;
            this.droppedItemIndex = droppedItemIndex;
            this.draggedItemIndex = draggedItemIndex;
            this.allowedEffects = allowedEffects;
        }

        public ObservableCollection<T> youtubeVideoInfos { get { return this.youtubeVideoInfo; } }

        public T DroppedItem { get { return this.itemDropped; } }

        public int OldItemIndex { get { return this.draggedItemIndex; } }
        public int NewItemIndex { get { return this.droppedItemIndex; } }

        public DragDropEffects AllowedEffects { get { return this.allowedEffects; } }

        /// <summary>
        /// Effect starts at the enum's default, None, until a handler assigns it. It is the only
        /// value a handler can change.
        /// </summary>
        public DragDropEffects Effect { get { return this.effect; } set { this.effect = value; } }
    }


    public sealed class CursorHelper
    {
        [DllImport("user32.dll", EntryPoint = "GetCursorPos")]
        private static extern bool GetCursorPos(ref NativePoint pt);

        public CursorHelper() { }
        [DllImport("user32.dll", EntryPoint = "ScreenToClient")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool ScreenToClient(IntPtr hWnd, ref NativePoint pt);

        /// <summary>
        /// Reads the cursor in screen pixels through user32, then lets WPF's PointFromScreen map it
        /// into relativeTo's coordinate space, so relativeTo must be connected to a presentation
        /// source.
        /// </summary>
        public static Point GetMousePosition(Visual relativeTo)
        {
            NativePoint mouse = new NativePoint();
            GetCursorPos(ref mouse);

            return relativeTo.PointFromScreen(new Point(mouse.X, mouse.Y));
        }

        /// <summary>
        /// Mirrors the Win32 POINT layout that GetCursorPos fills: two 32-bit integers, X then Y.
        /// </summary>
        private struct NativePoint
        {
            public int X;
            public int Y;
        }
    }
}
