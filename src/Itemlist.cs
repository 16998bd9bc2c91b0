/*
 * Holds the item catalogue: Start loads one icon from Resources and registers it as item 0, which
 * inventory then looks up by index.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ItemList : MonoBehaviour
{
	Texture2D icon1;
	List<ItemDetail> itemList;
	
	public ItemList (){
		itemList=new List<ItemDetail>();
	}
		
	public virtual void  Start (){
		icon1=(Texture2D)Resources.Load("Icon/table",typeof(Texture2D));
		itemList.Add(new ItemDetail(0,icon1));
	}
	
	public virtual ItemDetail GetItemList (int i){
		return itemList[i];
	}
}
