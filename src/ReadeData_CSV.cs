/*
 * Loads a CSV text asset from Resources into a shared list of cell arrays, one array per line, and
 * reads single cells back as typed values. Callers take the shared instance from GetInstance and
 * may pick a language folder with SetDataPath. They then call a LoadFile overload and read cells
 * by zero-based row and column. Each load replaces the previous rows.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine;
using System.Text.RegularExpressions;

public  class ReadeData_CSV {
    public static ReadeData_CSV data_CSV;
    public List<string []> m_ArrayData;
    public int count;
    /// <summary>
    /// Folder prefix that only LoadFile(fileName) uses; it stays empty until SetDataPath runs.
    /// </summary>
    public string path = string.Empty;
    private ReadeData_CSV ()
    {
        m_ArrayData = new List<string[]>();
    }

    //Singleton feature
    public static ReadeData_CSV GetInstance()
    {
        if (data_CSV == null)
        {
            data_CSV = new ReadeData_CSV();
        }
        return data_CSV;
    }

	public void SetDataPath(LanguageType languageType)
	{
		switch (languageType)
		{
			case LanguageType.ChineseSimplified:
				path = "ChineseSimplifiedData/";
				break;
			case LanguageType.ChineseTraditional:
				path = "ChineseTraditionalData/";
				break;
			default:
                path = "ChineseSimplifiedData/";
				break;
		}
	}

	/// <summary>
	/// Load file
	/// </summary>
	/// <param name="fileName"> csv file name, relative to the language data path </param>
	public void LoadFile(string fileName)
    {
        m_ArrayData.Clear();
        string txt =string.Empty;
        // If the asset is missing, binAsset.text throws. The error is logged and txt stays empty,
        // its single empty line is skipped, and the table ends up with no rows.
        try {
			TextAsset binAsset =(TextAsset) Resources.Load(path + fileName);
            txt = binAsset.text;
        }
        catch (System.Exception e)
        {
            Debug.LogError("not find File! " + path + fileName + " " + e);
        }

        // Only \r\n ends a line, so a file with bare \n endings becomes a single row; cells are
        // split on every comma.
        string[] line = txt.Split(new string[] { "\r\n" }, StringSplitOptions.None);
        for (int i = 0; i < line.Length; i++)
        {
			if (line [i] != string.Empty) {
				m_ArrayData.Add (line [i].Split (","[0]));
			}
		}
    }
	/// <summary>
	/// Load file
	/// </summary>
	/// <param name="fileName"> csv file csv reading </param>
	/// <param name="count"> when split than stop stop at this index and all left data are contained into final item</param>
	public void LoadFile(string fileName, int count)
    {
        m_ArrayData.Clear();
        string txt = string.Empty;
        try
        {
			// This overload ignores path. Regex.Unescape turns escapes such as \n written in the
			// text into real characters before the lines are split.
			TextAsset binAsset = (TextAsset) Resources.Load(fileName);
            txt = binAsset.text;
            txt = Regex.Unescape(txt);
        }
        catch
        {
            Debug.Log("not find File!");
        }

		
        string[] line = txt.Split(new string[] { "\r\n" }, StringSplitOptions.None);
        for (int i = 0; i < line.Length; i++)
        {
			if (line [i] != string.Empty) {
				// Gives at most count cells, and the last cell keeps its commas: "1,a,b,c" with
				// count 2 gives ["1", "a,b,c"].
				string[] temp = line [i].Split (new char[] { ',' }, count, StringSplitOptions.None);
				m_ArrayData.Add (temp);
			}

		}
    }

    private IEnumerator splitString(string text)
    {
        yield return new WaitForSeconds(3);
        
    }
    
    
    /// <summary>
    /// Logs the row and column and returns an empty string when either index is out of range.
    /// </summary>
    public string GetString(int row, int col)
    {
        try
        {
            return m_ArrayData[row][col];
        }
        catch (System.Exception e)
        {
            Debug.Log("读取字符串失败，行"+row +" 列"+col +" " + e );
        }
        return string.Empty;
    }

	/// <summary>
	/// Bad format, overflow or a bad index logs the position and returns 0, the same as GetDouble
	/// and GetLong.
	/// </summary>
	public int GetInt(int row,int col)
	{
		try {
			return Convert.ToInt32 (m_ArrayData [row] [col]);
		} 
		catch {
			Debug.Log ("获得Int值相应单元格数据格式不对，已强制赋默认值0，问题在表第" + row + "行，第" + col + "列");
			return 0;
		}
	}

	public double GetDouble(int row, int col)
	{
		try {
			return Convert.ToDouble (m_ArrayData [row] [col]);
		}
		catch {
			Debug.Log ("获得double值相应单元格数据格式不对，已强制赋默认值0，问题在表第" + row + "行，第" + col + "列");
			return 0;
		}
	}

	public float GetFloat(int row, int col)
	{
		// There is no catch here: bad text or bad indices throw, and parsing uses the current
		// culture.
		return float.Parse( m_ArrayData[row][col]);
	}

	public long GetLong(int row,int col){
		try {
			return Convert.ToInt64 (m_ArrayData [row] [col]);
		} 
		catch {
			Debug.Log ("获得Long值相应单元格数据格式不对，已强制赋默认值0，问题在表第" + row + "行，第" + col + "列");
			return 0;
		}
	}

	public object GetObject (int row ,int col){
		return m_ArrayData [row] [col];
	}


}
