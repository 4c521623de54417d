using System.ComponentModel;
using System.Xml;

namespace AllCharsNS
{
    /// <summary>
    /// One macro: its name and expansion are read and written straight on its Macro node. A new
    /// entry knows its owner until EndEdit hands the node to it.
    /// </summary>
    internal class MacroDefinition : IEditableObject
    {
        XmlNode node;
        MacroDefinitions owner;

        public MacroDefinition(XmlNode node)
        {
            this.node = node;
        }

        public MacroDefinition(XmlNode node, MacroDefinitions owner)
        {
            this.node = node;
            this.owner = owner;
        }

        internal XmlNode XmlNode
        {
            get { return node; }
        }

        public string Name
        {
            get { return ((XmlElement)node).GetAttribute("name"); }
            set { ((XmlElement)node).SetAttribute("name", value); }
        }

        public string Expansion
        {
            get { return node.InnerText; }
            set { node.InnerText = value; }
        }

        public void BeginEdit()
        {
        }

        public void EndEdit()
        {
            if (owner != null)
                owner.CommitNew(node);
            owner = null;
        }

        public void CancelEdit()
        {
            if (owner != null)
                owner.Remove(this);
            owner = null;
        }
    }
}
