/*
 * Stand-in for Chilkat.Xml, which no package registry serves. It holds only the members the
 * project calls, over System.Xml.Linq: each Xml is a live handle on one element, so what is
 * added through a child's handle shows in its parent.
 */
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Chilkat
{
	/// <summary>
	/// One XML element with its attributes, text and children.
	/// </summary>
	public class Xml
	{
		private XElement element;
		private string encoding = "utf-8";
		private bool? standalone;

		/// <summary>
		/// A detached, empty element.
		/// </summary>
		public Xml()
			: this(new XElement("unnamed"))
		{
		}

		private Xml(XElement element)
		{
			this.element = element;
		}

		/// <summary>
		/// The encoding named in the root's XML declaration.
		/// </summary>
		public string Encoding
		{
			set { encoding = value; }
		}

		/// <summary>
		/// The standalone flag of the root's XML declaration.
		/// </summary>
		public bool Standalone
		{
			set { standalone = value; }
		}

		public string Tag
		{
			get { return element.Name.LocalName; }
			set { element.Name = XName.Get(value); }
		}

		/// <summary>
		/// Replaces the element's text; children that follow it stay.
		/// </summary>
		public int ContentInt
		{
			set
			{
				element.Nodes().OfType<XText>().ToList().ForEach(t => t.Remove());
				element.AddFirst(new XText(value.ToString()));
			}
		}

		/// <summary>
		/// Drops attributes, children and text; the tag stays.
		/// </summary>
		public void Clear()
		{
			element.RemoveAll();
		}

		/// <summary>
		/// Parses a document; on success this handle becomes its root. False on bad XML.
		/// </summary>
		public bool LoadXml(string xml)
		{
			try
			{
				element = XDocument.Parse(xml).Root;
				return element != null;
			}
			catch (XmlException)
			{
				return false;
			}
		}

		/// <summary>
		/// The attribute's value, or null when it is missing.
		/// </summary>
		public string GetAttrValue(string name)
		{
			XAttribute attribute = element.Attribute(name);
			return attribute == null ? null : attribute.Value;
		}

		/// <summary>
		/// The attribute's integer value, or 0 when it is missing or not a number.
		/// </summary>
		public int GetAttrValueInt(string name)
		{
			int value;
			return int.TryParse(GetAttrValue(name), out value) ? value : 0;
		}

		public bool AddAttribute(string name, string value)
		{
			element.Add(new XAttribute(name, value ?? ""));
			return true;
		}

		public bool AddAttributeInt(string name, int value)
		{
			return AddAttribute(name, value.ToString());
		}

		public bool AddOrUpdateAttribute(string name, string value)
		{
			element.SetAttributeValue(name, value ?? "");
			return true;
		}

		/// <summary>
		/// Appends a child with the given text and returns a live handle on it.
		/// </summary>
		public Xml NewChild(string tag, string content)
		{
			XElement child = new XElement(tag);
			if (!string.IsNullOrEmpty(content))
				child.Add(new XText(content));
			element.Add(child);
			return new Xml(child);
		}

		public void NewChildInt2(string tag, int value)
		{
			NewChild(tag, value.ToString());
		}

		/// <summary>
		/// A handle on the topmost element above this one.
		/// </summary>
		public Xml GetRoot()
		{
			XElement root = element.AncestorsAndSelf().Last();
			return root == element ? this : new Xml(root);
		}

		/// <summary>
		/// This element and all below it; the root also carries its XML declaration.
		/// </summary>
		public string GetXml()
		{
			string body = element.ToString();
			if (element.Parent != null)
				return body;
			string declaration = new XDeclaration("1.0", encoding, standalone.HasValue ? (standalone.Value ? "yes" : "no") : null).ToString();
			return declaration + "\r\n" + body + "\r\n";
		}

		public bool HasChildWithTag(string tag)
		{
			return element.Element(tag) != null;
		}

		/// <summary>
		/// The text of the first direct child with the tag, or null when there is none.
		/// </summary>
		public string GetChildContent(string tag)
		{
			XElement child = element.Element(tag);
			return child == null ? null : child.Value;
		}

		/// <summary>
		/// The integer text of the first direct child with the tag, or 0.
		/// </summary>
		public int GetChildIntValue(string tag)
		{
			int value;
			return int.TryParse(GetChildContent(tag), out value) ? value : 0;
		}

		/// <summary>
		/// A live handle on the first direct child with the tag, or null when there is none.
		/// </summary>
		public Xml GetChildWithTag(string tag)
		{
			XElement child = element.Element(tag);
			return child == null ? null : new Xml(child);
		}

		/// <summary>
		/// A live handle on the direct child element at index (0-based), or null past the last.
		/// </summary>
		public Xml GetChild(int index)
		{
			XElement child = element.Elements().ElementAtOrDefault(index);
			return child == null ? null : new Xml(child);
		}
	}
}
