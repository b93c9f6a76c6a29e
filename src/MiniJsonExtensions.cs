/*
 * Extension methods that turn a Hashtable or string dictionary into JSON text through SMSMiniJSON,
 * and JSON text back into an ArrayList or Hashtable.
 */
using System.Collections;
using System.Collections.Generic;

public static class MiniJsonExtensions {
	public static string toJson( this Hashtable obj ) {
		return SMSMiniJSON.jsonEncode( obj );
	}

	public static string toJson( this Dictionary<string,string> obj ) {
		return SMSMiniJSON.jsonEncode( obj );
	}

	public static ArrayList arrayListFromJson( this string json ) {
		// The as-cast yields null when the decoded top-level value is not a JSON array.
		return SMSMiniJSON.jsonDecode( json ) as ArrayList;
	}

	public static Hashtable hashtableFromJson( this string json ) {
		return SMSMiniJSON.jsonDecode( json ) as Hashtable;
	}

}
