/*
 * Splits a CSV asset into lines, skips the first line as a header, and passes each later line's
 * comma-split fields to the callback.
 */
using UnityEngine;

public class MADUtils {

	public static void CSVLoad(TextAsset csvFile, AddDictionary addDictionary) {
		string[] row = csvFile.text.Split('\n');
		string[] list = null;
		for(int i=1; i<row.Length; i++) {
			list = row[i].Split(',');
			addDictionary(list);
		}
	}

        
    public static void DataTableToList()
    {
    }
}
