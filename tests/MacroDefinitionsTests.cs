/*
 * Drives MacroDefinitions through the calls a bound grid makes: property descriptors, AddNew,
 * EndEdit, CancelEdit and Remove. It then checks the resulting XML and the ListChanged events.
 * Each test gets a fresh two-macro document from the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace AllCharsNS
{
    /// <summary>
    /// Drives the macro list the way the grid's data binding does.
    /// </summary>
    public class MacroDefinitionsTests
    {
        XmlDocument document = new XmlDocument();
        MacroDefinitions list;
        List<string> changes = new List<string>();

        public MacroDefinitionsTests()
        {
            document.LoadXml("<Macros><Macro name=\"sig\">Best regards</Macro>"
                + "<Macro name=\"addr\">1 Main Street</Macro></Macros>");
            list = new MacroDefinitions(document.DocumentElement);
            // Records each change as its type plus index, so adding one entry after the two loaded
            // macros logs "ItemAdded 2".
            list.ListChanged += (sender, e) => changes.Add(e.ListChangedType + " " + e.NewIndex);
        }

        [Fact]
        public void GridEditsAddsAndDeletesLandInTheDocument()
        {
            PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(list);
            Assert.Equal(new[] { "Name", "Expansion" },
                properties.Cast<PropertyDescriptor>().Select(property => property.Name));
            properties["Name"].SetValue(list[0], "signature");

            IEditableObject added = (IEditableObject)list.AddNew();
            added.EndEdit();
            // The first EndEdit clears the owner, so this second call commits nothing more.
            added.EndEdit();
            // list[1] is the "addr" macro, which leaves "signature" followed by the new macro.
            list.Remove(list[1]);

            Assert.Equal("<Macros><Macro name=\"signature\">Best regards</Macro>"
                + "<Macro name=\"newName\">newExpansion</Macro></Macros>", document.OuterXml);
            Assert.Equal(new[] { "ItemAdded 2", "ItemDeleted 1" }, changes);
        }

        [Fact]
        public void UncommittedEntriesAndBadIndexesLeaveTheDocumentAlone()
        {
            string before = document.OuterXml;
            ((IEditableObject)list.AddNew()).CancelEdit();
            Assert.Equal(2, list.Count);

            list.AddNew();
            list.RemoveAt(2);
            Assert.Equal(new[] { "ItemAdded 2", "ItemDeleted 2", "ItemAdded 2", "ItemDeleted 2" }, changes);

            // Index 2 is one past the end, so this is expected to throw without touching the list.
            Assert.Throws<ArgumentOutOfRangeException>(() => list[list.Count]);
            Assert.Equal(2, list.Count);
            Assert.Equal(before, document.OuterXml);
        }
    }
}
