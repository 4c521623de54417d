/*
 * Presents the Macro child elements of one XML node as a bindable list of MacroDefinition
 * wrappers, keeping the wrapper list and the XML in step. The constructor counts the Macro
 * children through XPath and wraps each one by position, in document order. AddNew builds a
 * detached element and adds its wrapper at once, while CommitNew attaches that element to the XML
 * separately. Remove drops both the wrapper and its node, and adding and removing raise
 * ListChanged with the affected index.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Windows;
namespace AllCharsNS
{
    internal class MacroDefinitions : System.ComponentModel.IBindingList
   {
        bool isSorted;
        PropertyDescriptor sortProperty;
        ListSortDirection sortDirection;

        XmlNode macros;
        XPathNavigator lookup;
        List<MacroDefinition> definitions;
        ListChangedEventHandler listChangedHandler;
        /// <summary>
        /// Guards only subscription to ListChanged and is handed out through SyncRoot.
        /// </summary>
        object syncRoot = new object();

        public MacroDefinitions(XmlNode macros)
        {
            this.macros = macros;
            lookup = macros.CreateNavigator();
            // XPath count() yields a boxed double, so it is unboxed before converting to int;
            // three Macro children give 3.0, then 3.
            int count = (int)(double)lookup.Evaluate("count(Macro)");
            definitions = new List<MacroDefinition>(count);

            // XPath positions start at 1, so index i selects Macro[i + 1]; with a count of 3,
            // Macro[1] to Macro[3] fill slots 0 to 2.
            for (int i = 0; i < count; ++i)
                definitions.Insert(i, new MacroDefinition(macros.SelectSingleNode(
                    string.Format("Macro[{0}]", i + 1))));
        }

        public event ListChangedEventHandler ListChanged
        {
            // Locking keeps concurrent subscribe and unsubscribe calls from losing a delegate.
            add { lock (syncRoot) listChangedHandler += value; }
            remove { lock (syncRoot) listChangedHandler -= value; }
        }

        void RaiseListChanged(ListChangedEventArgs e)
        {
            // Copying to a local means a handler removed on another thread after the null check
            // cannot cause a null call.
            ListChangedEventHandler handler = listChangedHandler;
            if (handler != null)
                handler(this, e);
        }

        public object AddNew()
        {
            // The element is created by the owning document but not appended, so it stays outside
            // the XML until CommitNew.
            XmlElement newMacro = macros.OwnerDocument.CreateElement(@"Macro");
            newMacro.SetAttribute("name", "newName");
            newMacro.InnerText = "newExpansion";

            // Unlike the loading constructor, this one also receives the list itself.
            MacroDefinition macro = new MacroDefinition(newMacro, this);
            definitions.Add(macro);
            // The new item sits at the end, so with four existing items the event reports index 4.
            RaiseListChanged(new ListChangedEventArgs(
                ListChangedType.ItemAdded, definitions.Count - 1));
            return macro;
        }

        internal void CommitNew(XmlNode newMacro)
        {
            macros.AppendChild(newMacro);
        }

        public void AddIndex(PropertyDescriptor property)
        {
            throw new NotImplementedException();
        }

        public void ApplySort(PropertyDescriptor property, 
            ListSortDirection direction)
        {
            throw new NotImplementedException();
        }

        public int Find(PropertyDescriptor property, object key)
        {
            throw new NotImplementedException();
        }

        public void RemoveIndex(PropertyDescriptor property)
        {
            throw new NotImplementedException();
        }

        public void RemoveSort()
        {
            throw new NotImplementedException();
        }
        public bool AllowNew
        {
            get { return true; }
        }
        public bool AllowEdit
        {
            get { return true; }
        }
        public bool AllowRemove
        {
            get { return true; }
        }

        public bool SupportsChangeNotification
        {
            get { return true; }
        }
        public bool SupportsSearching
        {
            get { return false; }
        }

        public bool SupportsSorting
        {
            get { return false; }
        }

        public bool IsSorted
        {
            get { return isSorted; }
        }

        public PropertyDescriptor SortProperty
        {
            get { return sortProperty; }
        }

        public ListSortDirection SortDirection
        {
            get { return sortDirection; }
        }

        public int Add(object value)
        {
            throw new NotImplementedException();
        }

        public bool Contains(object value)
        {
            throw new NotImplementedException();
        }

        public void Clear()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// A value that is not a MacroDefinition throws on the cast, and an absent one returns -1.
        /// </summary>
        public int IndexOf(object value)
        {
            return definitions.IndexOf((MacroDefinition)value);
        }

        public void Insert(int index, object value)
        {
            throw new NotImplementedException();
        }

        public void Remove(object value)
        {
            // The index is read before removal, because IndexOf would return -1 afterwards.
            int index = IndexOf(value);
            MacroDefinition macro = (MacroDefinition)value;
            definitions.Remove(macro);
            // RemoveChild throws ArgumentException when the node is not a child here, such as an
            // uncommitted AddNew element, and the wrapper is still removed.
            try { macros.RemoveChild(macro.XmlNode); }
            catch (ArgumentException) { }
            RaiseListChanged(new ListChangedEventArgs(
                ListChangedType.ItemDeleted, index));
        }

        public void RemoveAt(int index)
        {
            // Routing through Remove keeps the XML node removal and the ItemDeleted event.
            Remove(this[index]);
        }

        public object this[int index]
        {
            get 
            {
                return definitions[index];
            }
            set { throw new NotImplementedException(); }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool IsFixedSize
        {
            get { return true; }
        }

        public void CopyTo(Array array, int index)
        {
            throw new NotImplementedException();
        }

        public int Count
        {
            // Counts wrappers, so uncommitted new items are included even though they are not yet
            // in the XML.
            get { return definitions.Count; }
        }

        public object SyncRoot
        {
            get { return syncRoot; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return definitions.GetEnumerator();
        }
   }
}
