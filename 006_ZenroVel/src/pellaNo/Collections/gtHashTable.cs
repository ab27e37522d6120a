using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using UnityEngine;

namespace pellaNo.Collections
{
	[Serializable]
	/*
	 * A class that wraps the hash table in C#.
	 * Basically does nothing except for associate keys and values to specific classes/structs.
	 */
	public class gtHashTable<T> : Hashtable, IXmlSerializable, ISerializable
	{
		/// <summary>
		/// Indexer reads and writes by int key; a missing key reads as default(T) instead of
		/// throwing.
		/// </summary>
		public new T this[int key] {
			get {
				if (ContainsKey(key)) {
					return (T) base[key];
				}
				return default(T);
			}
			set {
				if (ContainsKey(key)) {
					// Hashtable's setter would also insert, but the base Add throws on an existing
					// key, so the two cases are kept apart.
					base[key] = value; //in case the key exists, let's delete it and replace it otherwise c#'s .Add method might complain about it 
				}
				else {
					Add(key, value);
				}
			}
		}

		/// <summary>
		/// A uint key is cast to int, so values above int.MaxValue wrap to negative keys and share
		/// storage with them.
		/// </summary>
		public T this[uint key] {
			get { return this[(int) key]; }
			set { this[(int) key] = value; }
		}

		public gtHashTable() {
		}

		public gtHashTable(int capacity) : base(capacity) {
		}

		//we need this or else it'll get serialized into hell
		protected gtHashTable(SerializationInfo info, StreamingContext context) {
			// Pairs are read back by index as "key_i"/"value_i", matching the layout written by
			// GetObjectData.
			int count = info.GetInt32("count");
			for (int i = 0; i < count; i++) {
				object key = info.GetValue(string.Format("key_{0}", i), typeof(int));

				object value = info.GetValue(string.Format("value_{0}", i), typeof(T));
				base.Add(key, value);
			}
		}

		/*
		 * Add's key/value pair to the hash table but only accepts int/uint keys and values of type T.
		 */
		public override void Add(object key, object value) {
			// Only int and uint keys are accepted; a null key or value throws
			// NullReferenceException on GetType before these checks run.
			bool keyIsWrongType = key.GetType() != typeof(int) && key.GetType() != typeof(uint);
			if (keyIsWrongType) {
				throw new Exception(string.Format("The values passed to the hash table are not of the correct type ({0}, {1}).", typeof(int).ToString(), typeof(T).ToString()));
			}
			// A uint key is stored as int, as the uint indexer reads it.
			if (key is uint) {
				key = (int) (uint) key;
			}
			// This is an exact type match, so a subclass of T is rejected.
			if (value.GetType() == typeof(T)) {
				// An existing key is overwritten rather than throwing as Hashtable.Add would.
				if (ContainsKey(key)) {
					this[key] = (T) value;
				}
				else {
					base.Add(key, value);
				}
			}
			else {
				throw new Exception(string.Format("The values passed to the hash table are not of the correct type ({0}, {1}).", typeof(int).ToString(), typeof(T).ToString()));
			}
		}

		public void Add(int key, T value) {
			if (!ContainsKey(key)) {
				base.Add(key, value);
				return;
			}
			this[key] = value;
		}

		public void Add(uint key, T value) {
			if (!ContainsKey((int) key)) {
				base.Add((int) key, value);
				return;
			}
			this[key] = value;
		}

		public XmlSchema GetSchema() {
			return null;
		}

		//function to deserialize objects from XML
		public void ReadXml(XmlReader reader) {
			//read the attributes. The type of the holding values and the number of pairs
			string typename = reader.GetAttribute("valueType");
			// valueType holds an assembly-qualified name from WriteXml, so Type.GetType can find
			// it outside this assembly.
			Type t = Type.GetType(typename);
			int count = int.Parse(reader.GetAttribute("count"));

			//only deserialize if there are things to deserialize
			if (count > 0) {
				// With count of zero the empty hash table element is skipped below, so the
				// caller's reader moves past it.
				try {
					//create the value serializer
					XmlSerializer serialzer = new XmlSerializer(t);

					//opening tag of the hash table
					reader.ReadStartElement();

					for (int i = 0; i < count; i++) {
						//opening tag of the key/value pair
						reader.ReadStartElement("Item");

						//first deserialze the key
						int key = int.Parse(reader.ReadElementString("HashKey"));

						//then the value class
						T value = (T) serialzer.Deserialize(reader);

						//closing tag for the key/value pair
						reader.ReadEndElement();

						//add the kvp to the hash table
						Add(key, value);
					}
					//closing tag for the hash table
					reader.ReadEndElement();
				}
				catch (Exception e) {
					// Any parse or read failure is wrapped so the message names the value type
					// being read.
					throw new Exception("Failed to deserialize " + t.Name + " in gtHashTable", e);
				}
			}
			else {
				reader.Skip();
			}
		}

		//function to serialize objects to XML
		public void WriteXml(XmlWriter writer) {
			//write the number of pairs and the type of the value classes
			writer.WriteAttributeString("count", Count.ToString());
			// The serializer is built once for T and reused for every value.
			Type valType = typeof(T);
			XmlSerializer val_serializer = new XmlSerializer(valType);
			writer.WriteAttributeString("valueType", valType.AssemblyQualifiedName);

			foreach (System.Collections.DictionaryEntry item in this) {
				//each key/value pair is in its own key<open/close> tag so it's easier to parse.
				writer.WriteStartElement("Item");
				// Keys are written as text and parsed back with int.Parse, so uint keys above
				// int.MaxValue would fail to read.
				writer.WriteElementString("HashKey", item.Key.ToString());

				val_serializer.Serialize(writer, item.Value);

				//closing tag for each kvp
				writer.WriteEndElement();
			}
		}

		//override this otherwise the hash table won't get serialized
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			// The count is stored first so the deserializing constructor knows how many indexed
			// pairs to read.
			info.AddValue("count", Count);
			int i = 0;
			foreach (System.Collections.DictionaryEntry item in this) {
				info.AddValue(string.Format("key_{0}", i), item.Key);
				info.AddValue(string.Format("value_{0}", i), item.Value);
				i++;
			}
		}
	}
}
