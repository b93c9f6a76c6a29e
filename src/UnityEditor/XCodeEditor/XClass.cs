using UnityEngine;
using System.IO;
using System;

using UnityEditor;

namespace UnityEditor.XCodeEditor
{
	public class XClass: IDisposable
	{
		string filePath;
		/// <summary>
		/// A missing file is only logged; the object is still built, and later calls fail when they
		/// open it.
		/// </summary>
		public XClass ( string fPath ) {
			this.filePath = fPath;
			if(!File.Exists(filePath))
			{
				Debug.LogError(filePath + "路径下文件不存在");
				return;
			}
		}
		
		public void WriteBelow( string below, string text ) {
			StreamReader streamReader = new StreamReader( filePath );
			string content = streamReader.ReadToEnd();
			streamReader.Close();
			
			//找到标记
			int belowIndex = content.IndexOf( below );
			if( belowIndex == -1 ) {
				Debug.LogError(filePath + "中没有找到标致" + below);
				return;
			}
			// Backward search from the marker's end finds the newline ending the marker's line (the
			// text goes below it) or, if the line goes on, the one before it (the text goes above
			// it); a marker on the first line has none before it, so the text goes at the start.
			int insertIndex = content.LastIndexOf("\n",belowIndex+below.Length);
			if( insertIndex == -1 ) {
				insertIndex = 0;
			}
			//在标记的上面插入文本
			content = content.Substring(0,insertIndex) + "\n" + text + "\n" + content.Substring(insertIndex);
			
			StreamWriter streamWriter = new StreamWriter( filePath );
			streamWriter.Write( content );
			streamWriter.Close();
		}
		
		public void Replace( string below, string newText ) {
			StreamReader streamReader = new StreamReader( filePath );
			string content = streamReader.ReadToEnd();
			streamReader.Close();
			
			//找到标记
			int belowIndex = content.IndexOf( below );
			if( belowIndex == -1 ) {
				Debug.LogError(filePath + "中没有找到标致" + below);
				return;
			}
			//替换
			content = content.Replace(below, newText);
			
			StreamWriter streamWriter = new StreamWriter( filePath );
			streamWriter.Write( content );
			streamWriter.Close(); 
		}
		
		public void Dispose (){}
	}
}
