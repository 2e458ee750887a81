/*
 * Parses a comma-separated text resource into a lookup keyed by column name and row id, filled by
 * InitData and read by GetProperty. Row 0 is the header and each later row's first cell is its id.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Data base class
/// </summary>
public class IData
{
	protected Hashtable DataTable = null;
	private int DataRow;
	protected string[][] levelArray;
	
	public IData()
	{
	}
	
	/// <summary>
	/// Init Data for specific Data Class
	/// </summary>
	/// <param name="fileName"></param>
	protected void InitData(string fileName)
	{
		DataTable = new Hashtable();

		TextAsset mytxtdata = Resources.Load(fileName,typeof(TextAsset)) as TextAsset;
		
		// Files with only '\n' endings give one row, so they are split again; after a '\r' split,
		// ids keep a leading '\n' that Trim removes.
		string[] row = mytxtdata.text.Split(new char[]{'\r'});
		if(row.Length <= 1)
		{
			row = mytxtdata.text.Split(new char[]{'\n'});
		}
		
		levelArray = new string[row.Length][];
		for(int i = 0; i < row.Length; i++)
		{
			levelArray[i] = row[i].Split(new char[]{','});
		}
		
		int rowlen = levelArray.Length;
		int collen = levelArray[0].Length;
		DataRow = rowlen - 1;
		for(int i = 1; i < levelArray.Length; i++)
		{
			if (levelArray[i][0] == "\n" || levelArray[i][0] == string.Empty)
			{
				rowlen--;
				DataRow = rowlen - 1;
			}
			else 
			{
				string id = levelArray[i][0].Trim();
				for(int j = 1; j < collen; j++)
				{
					// Header "Id,Cost" with row "3,10" stores "10" as "Cost_3"; a repeated id
					// makes Add throw.
					DataTable.Add(levelArray[0][j] + "_" + id, levelArray[i][j]);
				}
			}
		}
	}
	
	public int GetDataRow()
	{
		return DataRow;
	}
	
	protected virtual string GetProperty(string name, int id)
	{
		return GetProperty(name, id.ToString());
	}
	
	protected virtual string GetProperty(string name, string id)
	{
		string key = name + "_" + id;
		if(DataTable.ContainsKey(key))
		{
			return DataTable[key].ToString();
		}
		
		// A missing key returns an empty string rather than throwing.
		return string.Empty;
	}
	
	/// <summary>
	/// Just init data file and do nothing. 
	/// </summary>
	public void JustInit()
	{
	}
}
