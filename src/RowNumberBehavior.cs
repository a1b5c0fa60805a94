/*
 * Numbers a DataGrid's rows from 1 in their row headers through an attached property. Setting the
 * property true hooks two grid events. Rows are numbered as they load, and all visible rows are
 * renumbered when the item collection changes. A visual-tree search gathers the existing rows.
 * Setting the property false detaches nothing at once; each handler removes itself the next time
 * it fires.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace App.Holders
{
    public sealed class RowNumberBehavior
    {
        /// <summary>
        /// Attached property that numbers a DataGrid's rows from 1 in their headers. Defaults to
        /// false, so setting it true runs the change callback, which attaches the numbering.
        /// </summary>
        public static DependencyProperty DisplayRowNumberProperty =
            DependencyProperty.RegisterAttached("DisplayRowNumber", typeof(Boolean), typeof(RowNumberBehavior), new PropertyMetadata(false, OnDisplayRowNumberChanged));

        public static Boolean GetDisplayRowNumber(DependencyObject target)
        {
            return (Boolean)target.GetValue(DisplayRowNumberProperty);
        }
        public static void SetDisplayRowNumber(DependencyObject target, Boolean value)
        {
            target.SetValue(DisplayRowNumberProperty, value);
        }

        /// <summary>
        /// Only a change to true does anything, and the sender is used as a DataGrid. A change to
        /// false leaves the handlers in place until they next run.
        /// </summary>
        private static void OnDisplayRowNumberChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var dataGrid = sender as DataGrid;
            if ((Boolean)e.NewValue)
            {
                // The handler is declared as null before it is assigned so the lambda can refer to
                // itself when it unsubscribes.
                EventHandler<DataGridRowEventArgs> loadedRowHandler = null;
                loadedRowHandler = (o, ee) =>
               {
                   // This re-reads the property on every call, so turning numbering off takes
                   // effect here, lazily.
                   if (!GetDisplayRowNumber(dataGrid))
                       dataGrid.LoadingRow -= loadedRowHandler;
                   else
                   {
                       // GetIndex is zero-based, so the row at index 0 shows header 1.
                       ee.Row.Header = 1 + ee.Row.GetIndex();
                   }
               };
                dataGrid.LoadingRow += loadedRowHandler;

                // LoadingRow fires only when a row container is prepared. After an insert or
                // removal, existing rows shift index without being reloaded, so this handler
                // rewrites every row's header.
                ItemsChangedEventHandler itemsChangedHandler = null;
                itemsChangedHandler = (o, ee) =>
                {
                    if (!GetDisplayRowNumber(dataGrid))
                        dataGrid.ItemContainerGenerator.ItemsChanged -= itemsChangedHandler;
                    else
                    {
                        var rows = FindVisualChildren<DataGridRow>(dataGrid);
                        rows.ForEach(row => row.Header = 1 + row.GetIndex());
                    }
                };
                dataGrid.ItemContainerGenerator.ItemsChanged += itemsChangedHandler;
            }
        }

        /// <summary>
        /// Walks the whole visual subtree depth first. Matches are collected in visit order, and
        /// the search continues inside a match, so nested matches are included too.
        /// </summary>
        private static List<T> FindVisualChildren<T>(Object obj) where T : Visual
        {
            var resultList = new List<T>();
            FindVisualChildren<T>(obj as DependencyObject, resultList);
            return resultList;
        }
        private static void FindVisualChildren<T>(DependencyObject obj, List<T> resultList) where T : Visual
        {
            int numChildren = VisualTreeHelper.GetChildrenCount(obj);
            for (int i = 0; i < numChildren; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child is T)
                    resultList.Add(child as T);
                if (child != null)
                    FindVisualChildren(child, resultList);
            }
        }
    }
}
