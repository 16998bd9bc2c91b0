/*
 * Pairs an item ID with its icon texture for inventory display.
 */
using UnityEngine;

[System.Serializable]
public class ItemDetail
{
	public int itemID;
	public Texture2D itemIcon;
	
	public ItemDetail(int itemID, Texture2D itemIcon){
		this.itemID=itemID;
		this.itemIcon=itemIcon;
	}
}
