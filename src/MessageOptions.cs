using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A class used by the SendMessage function to pass mixed data.
/// </summary>
/// <remarks>
/// Usage:
/// MessageOptions mo = new MessageOptions();
/// mo.message.Add("This is my first message");“
/// mo.type.Add(MessageOptions.ValueType.Text);
/// mo.message.Add("Yahoo is a great website");
/// mo.type.Add(MessageOptions.ValueType.Text);
/// target.SendMessage(mo, scriptFileName,
/// 				   UnityEngine.SendMessageOptions.DontRequireReceiver);
/// In the example above the scriptFileName will receive the dictionary as the first
/// parameter. The script should be defined as follows:
/// void scriptFileName(MessageOptions mo) { }
/// The script can cycle through the message as follows:
/// for (var i=0; i<mo.message.Count; i++) { // Read message data }
/// The count property can be used to define the dynaimc array length.
/// </remarks>
[System.Serializable]
public class MessageOptions
{	
	/// <summary>
	/// Tags what each message entry carries.
	/// </summary>
	public enum ValueType { None, Object, Text, Numeric, Vector2, Vector3 }

	/// <summary>
	/// message and type are parallel lists: type[i] describes message[i], so they must be added in
	/// pairs and stay the same length.
	/// </summary>
	public List<string> message = new List<string>();	// message comment
	public List<ValueType> type = new List<ValueType>();// value type

	/// <summary>
	/// Object here resolves to UnityEngine.Object, because System is not imported. Only Unity
	/// objects fit this list.
	/// </summary>
	public List<Object> obj = new List<Object>();		// for object data
	public List<string> text = new List<string>();		// for text data
	public List<float> num = new List<float>();			// for numeric data
	public List<Vector2> vect2 = new List<Vector2>();	// for vector2 data
	public List<Vector3> vect3 = new List<Vector3>();	// for vector3 data
}
