/*
 * Describes a three-level configuration schema: a collection of section elements, each holding
 * group elements, each holding key elements that carry a name and a value. Every collection builds
 * its items in CreateNewElement and keys them by Name through GetElementKey; the configuration
 * system calls both while reading the XML. Groups and Keys are default collections under an empty
 * property name, so their group and key items sit directly inside the parent element without a
 * wrapper tag.
 */
using System.Configuration;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core.Configuration
{
	public class SectionElementCollection : ConfigurationElementCollection
	{
		protected override string ElementName {
			get {
				return "section";
			}
		}

		/// <summary>
		/// The setter removes any element already stored under name and then adds value. The stored
		/// key comes from value.Name, not from name, so a mismatched name removes the old entry and
		/// files the new one under its own Name.
		/// </summary>
		public new SectionElement this [string name] {
			get { return (SectionElement)BaseGet(name); }
			set {
				if (BaseGet(name) != null) {
					BaseRemove(name);
				}
				BaseAdd(value);
			}
		}

		protected override ConfigurationElement CreateNewElement()
		{
			return new SectionElement();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			// Name is the element key and defaults to empty, so unnamed sections share a single
			// key.
			return ((SectionElement)element).Name;
		}

		public void Add(SectionElement element)
		{
			BaseAdd(element);
		}
	}

	public class SectionElement : ConfigurationElement
	{
		[ConfigurationProperty("name", DefaultValue = "")]
		public string Name {
			get { return base["name"].AsString(); }
			set { base["name"] = value; }
		}

		/// <summary>
		/// The empty property name together with IsDefaultCollection reads group children straight
		/// from the section element.
		/// </summary>
		[ConfigurationProperty("", IsDefaultCollection = true)]
		[ConfigurationCollection(typeof(GroupElementCollection), AddItemName = "group")]
		public GroupElementCollection Groups {
			get { return (GroupElementCollection)base[""]; }
		}
	}

	public class GroupElementCollection : ConfigurationElementCollection
	{
		protected override string ElementName {
			get {
				return "group";
			}
		}

		/// <summary>
		/// Same replace-by-name behaviour as the section indexer: the lookup uses name, but the
		/// stored key is value.Name.
		/// </summary>
		public new GroupElement this [string name] {
			get { return (GroupElement)BaseGet(name); }
			set {
				if (BaseGet(name) != null) {
					BaseRemove(name);
				}
				BaseAdd(value);
			}
		}

		protected override ConfigurationElement CreateNewElement()
		{
			return new GroupElement();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((GroupElement)element).Name;
		}

		public void Add(GroupElement element)
		{
			BaseAdd(element);
		}
	}

	public class GroupElement : ConfigurationElement
	{
		[ConfigurationProperty("name", DefaultValue = "")]
		public string Name {
			get { return base["name"].AsString(); }
			set { base["name"] = value; }
		}

		/// <summary>
		/// The empty property name reads key children straight from the group element.
		/// </summary>
		[ConfigurationProperty("", IsDefaultCollection = true)]
		[ConfigurationCollection(typeof(KeyElementCollection), AddItemName = "key")]
		public KeyElementCollection Keys {
			get { return (KeyElementCollection)base[""]; }
		}
	}

	public class KeyElementCollection : ConfigurationElementCollection
	{
		protected override string ElementName {
			get {
				return "key";
			}
		}

		public new KeyElement this [string name] {
			get { return (KeyElement)BaseGet(name); }
			set {
				if (BaseGet(name) != null) {
					BaseRemove(name);
				}
				BaseAdd(value);
			}
		}

		protected override ConfigurationElement CreateNewElement()
		{
			return new KeyElement();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((KeyElement)element).Name;
		}

		public void Add(KeyElement element)
		{
			BaseAdd(element);
		}
	}

	public class KeyElement : ConfigurationElement
	{
		[ConfigurationProperty("name", DefaultValue = "")]
		public string Name {
			get { return base["name"].AsString(); }
			set { base["name"] = value; }
		}

		/// <summary>
		/// Value defaults to empty when the attribute is absent.
		/// </summary>
		[ConfigurationProperty("value", DefaultValue = "")]
		public string Value {
			get { return base["value"].AsString(); }
			set { base["value"] = value; }
		}
	}
}
