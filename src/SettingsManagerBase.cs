using System;
using System.Xml;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;
using log4net;

namespace com.MelreZo.Utils
{
	/// <summary>
	/// Base class, contains functionality to save and load Name-Value pairs to
	/// xml file. Inherit from this class to be able to save it's state to xml.
	/// </summary>
	public class SettingsManagerBase
	{
		#region LOAD AND SAVE DOCUMENT
		
		/// <summary>
		/// Element name that is used when settings value contains array of values.
		/// </summary>
		private const string _List = "ListValue";
		
		/// <summary>
		/// Root element name. All settings will be saved as XML elements 
		/// inside this one.
		/// </summary>
		private const string _RootElement = "Document";
		
		/// <summary>
		/// Max int value valid for reading from settings 
		/// </summary>
		private const int _MaxIntVal = 1000;

		/// <summary>
		/// Max string length valid for reading from settings 
		/// </summary>
		private const int _MaxStringVal = 100;

		/// <summary>
		/// Max float value valid for reading from settings 
		/// </summary>
		private const int _MaxFloatVal = 1000;

		/// <summary>
		/// Xml document to Load from/Save to.
		/// </summary>
		private XmlDocument _XmlDoc;
		
		/// <summary>
		/// Reader stream.
		/// </summary>
		private XmlTextReader _Reader;
		
		/// <summary>
		/// Writer stream.
		/// </summary>
		private XmlTextWriter _Writer;
				
		/// <summary>
		/// Open file specified in path.
		/// </summary>
		/// <param name="path">Path and file name.</param>
		private void OpenFile(string path)
		{
			// Opens the file and replaces the in-memory document. The reader is closed whether
			// the file parses or not, so a failed Load leaves no file handle open.
			_Reader = new XmlTextReader(path);
			// No resolver, so a DOCTYPE or external entity in the settings file is not fetched
			// while parsing.
			_Reader.XmlResolver = null;
			_XmlDoc = new XmlDocument();
			try
			{
				// Advances past the first node before the document takes over the reader. Load
				// continues from the reader's current position.
				_Reader.Read();
				_XmlDoc.Load(_Reader);
			}
			finally
			{
				_Reader.Close();
			}
		}
		
		/// <summary>
		/// Create an empty document.
		/// </summary>
		/// <param name="path">Path and file name.</param>
		private void CreateNewDocument(string path)
		{
			try 
			{
				// Writes a document that holds only the empty root element, so that OpenFile and
				// every key lookup find _RootElement afterwards.
				_Writer = new XmlTextWriter(path, System.Text.Encoding.UTF8);
				_Writer.Formatting = Formatting.Indented;
				_Writer.WriteStartDocument();
				_Writer.WriteStartElement(_RootElement);
				_Writer.WriteEndElement();
				_Writer.Close();
			}
			catch(Exception err)
			{
				_Log.Error(err);
			}
		}

		/// <summary>
		/// Load document from file.
		/// </summary>
		public virtual bool Load(string path)
		{
			try
			{			
				OpenFile(path);
				return true;
			}
			catch(System.IO.FileNotFoundException)
			{				
				// A missing file is not a failure. An empty document is written to disk and read
				// back, so _XmlDoc is never left null after a true return. If CreateNewDocument
				// fails, it only logs, and the second OpenFile throws out of Load.
				CreateNewDocument(path);
				OpenFile(path);
				return true;
			}
			catch(Exception err)
			{
				// Any other read or parse error returns false and keeps whatever _XmlDoc held
				// before, which is null on a first load.
				_Log.Error(err);
				return false;
			}
		}
		
		/// <summary>
		/// Save document to file.
		/// </summary>
		public virtual bool Save(string path)
		{
			try
			{
				// A null encoding makes the writer use UTF-8 without writing an encoding attribute
				// of its own.
				_Writer = new XmlTextWriter(path, null);
				_Writer.Formatting = Formatting.Indented;
				try
				{
					// Requires a prior successful Load. Otherwise _XmlDoc is null and the exception
					// is logged as a false return, after the writer has closed the file.
					_XmlDoc.Save(_Writer);
				}
				finally
				{
					_Writer.Close();
				}
				return true;
			}
			catch(Exception err)
			{
				_Log.Error(err);
				return false;
			}
		}
		#endregion

		#region SAVING DOCUMENT SETTINGS STUFF
		
		/// <summary>
		/// Save or change string value in a specified settings key.
		/// </summary>
		/// <param name="key">Settings key</param>
		/// <param name="newValue">New value for a key</param>
		public void SetValue(string key, string newValue)
		{
			XmlElement mainNode, newNode;
		
			// Keys are dot-separated element paths under the root. For example,
			// "Window.Size.Width" maps to Document/Window/Size/Width. Each segment must be a valid
			// XML element name, or CreateElement throws.
			string[] nodes = key.Split('.');
		
			mainNode = _XmlDoc[_RootElement];
		
			for (int k=0; k < nodes.Length; k++)
			{
				if (k == nodes.Length - 1)
				{
					// Check if element exist in this path.
					if (mainNode[nodes[k]] != null)
					{
						mainNode = mainNode[nodes[k]];
						mainNode.InnerText = newValue;
					}
					else
					{
						// The leaf is missing, so AddValue builds it from the root again. For a
						// missing leaf this creates a single plain-text element.
						AddValue(key, newValue);
					}
				}
				else
				{
					// If element doesn't exist inside old path, create new.
					if (mainNode[nodes[k]] != null)
					{
						mainNode = mainNode[nodes[k]];
					}
					else
					{
						newNode = _XmlDoc.CreateElement(nodes[k]);
						mainNode.AppendChild(newNode);
						// Intermediate elements are created on demand, so setting a deep key on an
						// empty document builds the whole path.
						mainNode = mainNode[nodes[k]];
					}
				}
			}
		}
		
		/// <summary>
		/// Save of change int value in a specified settings key.
		/// </summary>
		/// <param name="key">Settings key</param>
		/// <param name="newValue">New value for a key</param>
		public void SetValue(string key, int newValue)
		{
			XmlElement mainNode, newNode;

			string[] nodes = key.Split('.');
		
			mainNode = _XmlDoc[_RootElement];
		
			for (int k=0; k < nodes.Length; k++)
			{
				if (k == nodes.Length - 1)
				{
					// Check if element exist in this path.
					if (mainNode[nodes[k]] != null)
					{
						mainNode = mainNode[nodes[k]];
						// The int is stored using the current culture's formatting, and
						// GetIntValue reads it back the same way.
						mainNode.InnerText = newValue.ToString();
					}
					else
					{
						AddValue(key, newValue.ToString());
					}
				}
				else
				{
					// If element doesn't exist inside old path, create new.
					if (mainNode[nodes[k]] != null)
					{
						mainNode = mainNode[nodes[k]];
					}
					else
					{
						newNode = _XmlDoc.CreateElement(nodes[k]);
						mainNode.AppendChild(newNode);
						mainNode = mainNode[nodes[k]];
					}
				}
			}
		}
		
		/// <summary>
		/// Save of change float value in a specified settings key.
		/// </summary>
		/// <param name="key">Settings key</param>
		/// <param name="newValue">New value for a key</param>
		public void SetValue(string key, float newValue)
		{
			XmlElement mainNode, newNode;
		
			string[] nodes = key.Split('.');
		
			mainNode = _XmlDoc[_RootElement];
		
			for (int k=0; k < nodes.Length; k++)
			{
				if (k == nodes.Length - 1)
				{
					// Check if element exist in this path.
					if (mainNode[nodes[k]] != null)
					{
						mainNode = mainNode[nodes[k]];
						// The float is written with the current culture's decimal separator. A
						// file saved under one culture may not parse under another.
						mainNode.InnerText = newValue.ToString();
					}
					else
					{
						AddValue(key, newValue.ToString());
					}
				}
				else
				{
					// If element doesn't exist inside old path, create new.
					if (mainNode[nodes[k]] != null)
					{
						mainNode = mainNode[nodes[k]];
					}
					else
					{
						newNode = _XmlDoc.CreateElement(nodes[k]);
						mainNode.AppendChild(newNode);
						mainNode = mainNode[nodes[k]];
					}
				}
			}
		}
		#endregion
	
		#region GETTING DOCUMENT SETTINGS STUFF
		
		/// <summary>
		/// Read string value that is at specified key.
		/// </summary>
		/// <param name="key">Settings key</param>
		/// <returns>Text of the node at the key, or null when a parent in the key is missing.</returns>
		public string GetStringValue(string key)
		{
			XmlElement mainNode;

			string[] nodes = key.Split('.');
			
			mainNode = _XmlDoc[_RootElement];

			for (int k=0; k < nodes.Length; k++)
			{
				if (k == nodes.Length - 1)
				{
					mainNode = mainNode[nodes[k]];
					// A missing intermediate segment has returned null already. A missing leaf
					// throws NullReferenceException.
					return mainNode.InnerText; // Read value from this node.
				}
				else
				{
					if (mainNode[nodes[k]] != null)
					{
						mainNode = mainNode[nodes[k]];
					}
					else
					{
						return null;
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Read integer value that is at specified key.
		/// </summary>
		/// <param name="key">Settings key</param>
		/// <returns>If error occurs, Integer.MaxValue is returned.</returns>
		public int GetIntValue(string key)
		{
			XmlElement mainNode;
			int readValue;

			string[] nodes = key.Split('.');
			
			mainNode = _XmlDoc[_RootElement];

			for (int k=0; k < nodes.Length; k++)
			{
				if (k == nodes.Length - 1)
				{
					mainNode = mainNode[nodes[k]];
					try
					{
						readValue = Convert.ToInt32(mainNode.InnerText); // Read value from this node.
					}
					catch
					{
						// A malformed or out-of-range number yields int.MaxValue as a sentinel. A
						// missing node or path throws instead, because it fails before the try.
						readValue = int.MaxValue;
					}
					return readValue;
				}
				else
				{
					mainNode = mainNode[nodes[k]];
				}
			}
			return int.MaxValue;
		}
		
		/// <summary>
		/// Read float value that is at specified key.
		/// </summary>
		/// <param name="key">Settings key</param>
		/// <returns>Value of the node at the key.</returns>
		public float GetFloatValue(string key)
		{
			XmlElement mainNode;
			
			string[] nodes = key.Split('.');
			
			mainNode = _XmlDoc[_RootElement];
			
			for (int k=0; k < nodes.Length; k++)
			{
				if (k == nodes.Length - 1)
				{
					mainNode = mainNode[nodes[k]];
					// There is no guard here. A missing node or unparsable text throws to the
					// caller, and the cast rounds the double to float precision.
					return (float) Convert.ToDouble(mainNode.InnerText); // Read value from this node.
				}
				else
				{
					mainNode = mainNode[nodes[k]];
				}
			}
			return float.PositiveInfinity;
		}		
		#endregion

		#region SAVING DOCUMENT ARRAY SETTINGS STUFF
		
		/// <summary>
		/// Remove all values (text and array values) from a node.
		/// </summary>
		/// <param name="key">Settings key</param>
		public void RemoveAll(string key)
		{
			XmlElement mainNode, removeNode;
			
			string[] nodes = key.Split('.');
			
			mainNode = _XmlDoc[_RootElement];
			
			for (int k=0; k < nodes.Length; k++)
			{
				if (k == nodes.Length - 1)
				{
					// Removes the whole leaf element, including any list children. A missing
					// intermediate segment throws NullReferenceException.
					removeNode = mainNode[nodes[k]];

					// If node exists, remove it, else ignore.
					if (removeNode != null)
					{
						mainNode.RemoveChild(removeNode);
					}
				}
				else
				{
					mainNode = mainNode[nodes[k]];
				}
			}			
		}

		/// <summary>
		/// Save array of string to specified key.
		/// </summary>
		/// <param name="key">Settings key</param>
		/// <param name="values">Values to save</param>
		public void SetValues(string key, ArrayList values)
		{
			XmlElement mainNode, newNode;
			XmlNode newRootNode;
		
			string[] nodes = key.Split('.');
		
			mainNode = _XmlDoc[_RootElement];
		
			for (int k=0; k < nodes.Length; k++)
			{
				if (k == nodes.Length - 1)
				{
					// If node with this name already exists, remove it.
					if (mainNode[nodes[k]] != null)
					{
						newRootNode = mainNode[nodes[k]];
						// Clears the children of the existing element, and its attributes too, so
						// the list replaces earlier content rather than appending to it.
						newRootNode.RemoveAll();
					}
					else
					{
						newRootNode = _XmlDoc.CreateElement(nodes[k]);
						mainNode.AppendChild(newRootNode);
					}
					
					// Write values.
					for (int i = 0; i < values.Count; i++)
					{
						newNode = _XmlDoc.CreateElement(_List);
						// Each item becomes its own _List child element. An empty list leaves an
						// empty leaf element, and a null item throws partway through writing.
						newNode.InnerText = values[i].ToString();
						newRootNode.AppendChild(newNode);						
					}
				}
				else
				{
					// If element doesn't exist inside old path, create new.
					if (mainNode[nodes[k]] != null)
					{
						mainNode = mainNode[nodes[k]];
					}
					else
					{
						newNode = _XmlDoc.CreateElement(nodes[k]);
						mainNode.AppendChild(newNode);
						mainNode = mainNode[nodes[k]];
					}
				}
			}
		}

		/// <summary>
		/// Save array of string to specified key.
		/// </summary>
		/// <param name="key">Settings key</param>
		/// <param name="values">Values to save</param>
		public void SetValues(string key, string[] values)
		{
			XmlElement mainNode;
			XmlElement newNode;
			XmlNode newRootNode;
		
			string[] nodes = key.Split('.');
		
			mainNode = _XmlDoc[_RootElement];
		
			for (int k=0; k < nodes.Length; k++)
			{
				if (k == nodes.Length - 1)
				{
					// If node with this name already exists, remove it.
					if (mainNode[nodes[k]] != null)
					{
						newRootNode = mainNode[nodes[k]];
						newRootNode.RemoveAll();
					}
					else
					{
						newRootNode = _XmlDoc.CreateElement(nodes[k]);
						mainNode.AppendChild(newRootNode);
					}
					
					// Write values.
					for (int i = 0; i < values.Length; i++)
					{
						newNode = _XmlDoc.CreateElement(_List);
						newNode.InnerText = values[i].ToString();
						newRootNode.AppendChild(newNode);						
					}
				}
				else
				{
					// If element doesn't exist inside old path, create new.
					if (mainNode[nodes[k]] != null)
					{
						mainNode = mainNode[nodes[k]];
					}
					else
					{
						newNode = _XmlDoc.CreateElement(nodes[k]);
						mainNode.AppendChild(newNode);
						mainNode = mainNode[nodes[k]];
					}
				}
			}
		}

		/// <summary>
		/// Save array of int to specified key.
		/// </summary>
		/// <param name="key">Settings key</param>
		/// <param name="values">Values to save</param>
		public void SetValues(string key, int[] values)
		{
			XmlElement mainNode;
			XmlElement newNode;
			XmlNode newRootNode;
		
			string[] nodes = key.Split('.');
		
			mainNode = _XmlDoc[_RootElement];
		
			for (int k=0; k < nodes.Length; k++)
			{
				if (k == nodes.Length - 1)
				{
					// If node with this name already exists, remove it.
					if (mainNode[nodes[k]] != null)
					{
						newRootNode = mainNode[nodes[k]];
						newRootNode.RemoveAll();
					}
					else
					{
						newRootNode = _XmlDoc.CreateElement(nodes[k]);
						mainNode.AppendChild(newRootNode);
					}
					
					// Write values.
					for (int i = 0; i < values.Length; i++)
					{
						newNode = _XmlDoc.CreateElement(_List);
						newNode.InnerText = values[i].ToString();
						newRootNode.AppendChild(newNode);						
					}
				}
				else
				{
					// If element doesn't exist inside old path, create new.
					if (mainNode[nodes[k]] != null)
					{
						mainNode = mainNode[nodes[k]];
					}
					else
					{
						newNode = _XmlDoc.CreateElement(nodes[k]);
						mainNode.AppendChild(newNode);
						mainNode = mainNode[nodes[k]];
					}
				}
			}
		}
		
		/// <summary>
		/// Save array of float to specified key.
		/// </summary>
		/// <param name="key">Settings key</param>
		/// <param name="values">Values to save</param>
		public void SetValues(string key, float[] values)
		{
			XmlElement mainNode;
			XmlElement newNode;
			XmlNode newRootNode;
		
			string[] nodes = key.Split('.');
		
			mainNode = _XmlDoc[_RootElement];
		
			for (int k=0; k < nodes.Length; k++)
			{
				if (k == nodes.Length - 1)
				{
					// If node with this name already exists, remove it.
					if (mainNode[nodes[k]] != null)
					{
						newRootNode = mainNode[nodes[k]];
						newRootNode.RemoveAll();
					}
					else
					{
						newRootNode = _XmlDoc.CreateElement(nodes[k]);
						mainNode.AppendChild(newRootNode);
					}
					
					// Write values.
					for (int i = 0; i < values.Length; i++)
					{
						newNode = _XmlDoc.CreateElement(_List);
						newNode.InnerText = values[i].ToString();
						newRootNode.AppendChild(newNode);						
					}
				}
				else
				{
					// If element doesn't exist inside old path, create new.
					if (mainNode[nodes[k]] != null)
					{
						mainNode = mainNode[nodes[k]];
					}
					else
					{
						newNode = _XmlDoc.CreateElement(nodes[k]);
						mainNode.AppendChild(newNode);
						mainNode = mainNode[nodes[k]];
					}
				}
			}
		}

		#endregion
	
		#region GETTING DOCUMENT ARRAY SETTINGS STUFF
		
		/// <summary>
		/// Read array of string values that is at specified key.
		/// </summary>
		/// <param name="key">Settings key</param>
		/// <returns>If error occurs, empty string array is returned.</returns>
		public ArrayList GetStringValues(string key)
		{
			XmlElement mainNode;

			ArrayList values = new ArrayList();

			string[] nodes = key.Split('.');
			mainNode = _XmlDoc[_RootElement];

			for (int k=0; k < nodes.Length; k++)
			{
				if (k == nodes.Length - 1)
				{
					mainNode = mainNode[nodes[k]];
					try
					{
						// Enumerates every child node. For a plain-text value that is the single
						// text node, so a one-value key reads as a one-item list.
						foreach (XmlNode node in mainNode)
						{
							values.Add(node.InnerText);
						}
						return values;
					}
					catch
					{
						// Any parse failure discards the partial results and returns an empty
						// list. A missing leaf reaches here too, because foreach over null throws
						// inside the try.
						return new ArrayList();
					}
				}
				else
				{
					mainNode = mainNode[nodes[k]];
				}
			}
			return new ArrayList();
		}
		
		/// <summary>
		/// Read array of integer values that is at specified key.
		/// </summary>
		/// <param name="key">Settings key</param>
		/// <returns>If error occurs, empty int array is returned.</returns>
		public ArrayList GetIntValues(string key)
		{
			XmlElement mainNode;
			
			ArrayList values = new ArrayList();
						
			string[] nodes = key.Split('.');
			
			mainNode = _XmlDoc[_RootElement];

			for (int k=0; k < nodes.Length; k++)
			{
				if (k == nodes.Length - 1)
				{
					mainNode = mainNode[nodes[k]];
					try
					{
						foreach (XmlNode node in mainNode)
						{
							// Parses with the current culture. A single bad item empties the whole
							// result.
							values.Add(Convert.ToInt32(node.InnerText));
						}
						return values;
					}
					catch
					{
						return new ArrayList();
					}
				}
				else
				{
					mainNode = mainNode[nodes[k]];
				}
			}
			return new ArrayList();
		}
		
		/// <summary>
		/// Read array of float values that is at specified key.
		/// </summary>
		/// <param name="key">Settings key</param>
		/// <returns>If error occurs, empty float array is returned.</returns>
		public ArrayList GetFloatValues(string key)
		{
			XmlElement mainNode;
			
			ArrayList values = new ArrayList();
			
			string[] nodes = key.Split('.');
			
			mainNode = _XmlDoc[_RootElement];
			
			for (int k=0; k < nodes.Length; k++)
			{
				if (k == nodes.Length - 1)
				{
					mainNode = mainNode[nodes[k]];
					try
					{
						foreach (XmlNode node in mainNode)
						{
							// Each item is parsed as a double, then narrowed to float.
							values.Add((float) Convert.ToDouble(node.InnerText));
						}
						return values;
					}
					catch
					{
						return new ArrayList();
					}
				}
				else
				{
					mainNode = mainNode[nodes[k]];
				}
			}
			return new ArrayList();
		}	
		
		#endregion	

		#region ADVANCED PUBLIC SETTINGS STUFF
		/// <summary>
		/// Add a value to a specified key, regardless if this key is empty or
		/// it already has some values in it. Key argument is in a format nodename.nodename..nodename.
		/// </summary>
		/// <param name="key">Key to add value to</param>
		/// <param name="newValue">The value to add</param>
		public void AddValue(string key, string newValue)
		{
			XmlElement mainNode, newNode, oldNode, listNode;
			string[] nodes = key.Split('.');
			bool newParent = false;
			bool changeNode = true;
			
			mainNode = _XmlDoc[_RootElement];
			
			for (int k=0; k < nodes.Length; k++)
			{
				if (mainNode[nodes[k]] == null)
				{
					newNode = _XmlDoc.CreateElement(nodes[k]);
					if (k == nodes.Length - 1)
					{
						newNode.InnerText = newValue;
					}
					else
					{
						// newParent marks that an intermediate element was just created, so the walk
						// descends into it after it is appended.
						newParent = true;
					}
					mainNode.AppendChild(newNode);
					if (newParent)
					{
						mainNode = mainNode[nodes[k]];
						newParent = false;
					}
				}
				else if (k == nodes.Length - 1)
				{
					newNode = _XmlDoc.CreateElement(nodes[k]);
					// For the last segment when it already exists, a replacement element is built.
					// It holds the old values as list items plus the new value, and is then
					// swapped in for the old one.
					// Temporary node which will be removed after current iteration
					oldNode = mainNode[nodes[k]];
					
					// If we need to convert current end value to ListValue
					if (oldNode.ChildNodes.Count == 1)
					{
						if (oldNode.ChildNodes[0].InnerText != newValue)
						{
							listNode = _XmlDoc.CreateElement(_List);
							listNode.InnerText = oldNode.ChildNodes[0].InnerText;
							newNode.AppendChild(listNode);
						}
						else
						{
							// The value is already present, so the document is left unchanged and
							// no duplicate is added.
							changeNode = false;
						}
					}
					else
					{
						for (int i = 0; i < oldNode.ChildNodes.Count; i++)
						{
							if (oldNode.ChildNodes[i].InnerText != newValue)
							{
								// Existing children keep their element names. Any child whose text
								// equals newValue is dropped here, and changeNode stays false, so
								// the whole swap is skipped.
								listNode = 
									_XmlDoc.CreateElement(
										oldNode.ChildNodes[i].Name);
								listNode.InnerText = 
									oldNode.ChildNodes[i].InnerText;
								newNode.AppendChild(listNode);
							}
							else
							{
								changeNode = false;
							}
						}
					}
					
					// Add additional node if we actually changed node.
					if (changeNode)
					{
						listNode = _XmlDoc.CreateElement(_List);
						listNode.InnerText = newValue;
						newNode.AppendChild(listNode);

						// Remove temporary node.				
						mainNode.RemoveChild(oldNode);
						// The rebuilt element is appended at the end of its parent, so its
						// position among siblings changes.
						mainNode.AppendChild(newNode);
					}
				}
				else
				{
					mainNode = mainNode[nodes[k]];
				}
			}
		}
		
		/// <summary>
		/// If key has more than one value, RemoveValue removes last inserted value. 
		/// For example, if you have 3 values in playlist.temp.1 and you
		/// call RemoveValue(playlist.temp.1), 3rd value will be removed.
		/// </summary>
		/// <param name="key">The key argument is in a format nodename.nodename..nodename</param>
		public void RemoveValue(string key)
		{
			XmlElement mainNode;
			string[] nodes = key.Split('.');
			string temp;
			
			mainNode = _XmlDoc[_RootElement];
			
			for (int k=0; k < nodes.Length; k++)
			{
				if (k == nodes.Length - 1)
				{
					// Throws NullReferenceException if the leaf or any intermediate segment is
					// missing.
					if (mainNode[nodes[k]].ChildNodes.Count > 1)
					{
						mainNode = mainNode[nodes[k]];
						// When two list items remain, removing one collapses the key back to a
						// plain text value. That value is the first item's text, not the remaining
						// last one, so it reads as a scalar again.
						if (mainNode.ChildNodes.Count == 2)
						{
							temp = mainNode.FirstChild.InnerText;
							mainNode.RemoveAll();
							mainNode.InnerText = temp;
						}
						else
						{
							mainNode.RemoveChild(mainNode.LastChild);
						}
					}
					else
					{
						// With one value or none, the whole leaf element is deleted rather than
						// emptied.
						mainNode.RemoveChild(mainNode[nodes[k]]);
					}
				}
				else
				{
					mainNode = mainNode[nodes[k]];
				}
			}
		}
		#endregion
	
		/// <summary>
		///  A logger.
		/// </summary>
		private static readonly ILog _Log = 
			LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
		
		/// <summary>
		/// Hashtable. Any settings can be saved to here.
		/// </summary>
		private Hashtable _Settings = new Hashtable();
	}
}
