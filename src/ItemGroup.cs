/*
 * A named group of ConfigEntry items with a description; name and description are trimmed when
 * set, and the list starts empty.
 */
using System.Collections.Generic;

public sealed class ItemGroup
{
	private List<ConfigEntry> items;

	private string name = string.Empty;

	private string description = string.Empty;

	public ItemGroup(string groupName, string groupDescription = "")
	{
		SetName(groupName);
		SetDescription(groupDescription);
		SetItems(new List<ConfigEntry>());
	}

	public void SetName(string value)
	{
		name = value.Trim();
	}

	public string GetName()
	{
		return name;
	}

	public void SetDescription(string value)
	{
		description = value.Trim();
	}

	public string GetDescription()
	{
		return description;
	}

	public List<ConfigEntry> GetItems()
	{
		return items;
	}

	public void SetItems(List<ConfigEntry> value)
	{
		// The list is stored by reference, so later changes by the caller show through GetItems.
		items = value;
	}
}
