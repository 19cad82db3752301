/*
 * Holds an error's number, message and extra payload, all starting at zero, empty or null.
 */
using System;

public sealed class ErrorInfo
{
	private int number;

	private string message = string.Empty;

	private string data;

	private object objectData;

	private bool boolData;

	private string returnIdSave;

	public int Number
	{
		get
		{
			return number;
		}
		set
		{
			number = value;
		}
	}

	public string Message
	{
		get
		{
			// Each read replaces two markers with line breaks, removes a third, and saves the
			// result back into the field.
			message = message.Replace(StringTable.Get(655404490), Environment.NewLine);
			message = message.Replace(StringTable.Get(655404543), Environment.NewLine);
			message = message.Replace(StringTable.Get(655404515), string.Empty);
			return message;
		}
		set
		{
			message = value;
		}
	}

	public string Data
	{
		get
		{
			return data;
		}
		set
		{
			data = value;
		}
	}

	public object ObjectData
	{
		get
		{
			return objectData;
		}
		set
		{
			objectData = value;
		}
	}

	public bool BoolData
	{
		get
		{
			return boolData;
		}
		set
		{
			boolData = value;
		}
	}

	public string RerturnIDSave
	{
		get
		{
			return returnIdSave;
		}
		set
		{
			returnIdSave = value;
		}
	}

	public ErrorInfo()
	{
		Number = 0;
		Message = string.Empty;
		Data = string.Empty;
		ObjectData = null;
		BoolData = false;
		RerturnIDSave = string.Empty;
	}
}
