/*
 * Collects items and draws their icons at the left of the screen. Both the x key and AddInventory
 * append catalogue entry 0 from the ItemList found on the GameManager-tagged object in Start.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class inventory : MonoBehaviour
{
	GameObject gameManager;
	ItemList itemList;
	List<ItemDetail> inventoryList;
	
	public inventory(){
		inventoryList=new List<ItemDetail>();
	}
	
	public virtual void  Start (){
		gameManager=GameObject.FindGameObjectWithTag("GameManager");
		itemList=(ItemList)gameManager.GetComponent(typeof(ItemList));
	}
	
	public virtual void  Update (){
		if(Input.GetKeyDown("x")){
			inventoryList.Add(itemList.GetItemList(0));
		}
	}
	
	/// <summary>
	/// Called by name through SendMessage("AddInventory") from friendly when it collects an item.
	/// </summary>
	public virtual void AddInventory (GameObject item){
		inventoryList.Add(itemList.GetItemList(0));
	}
	
	public virtual void OnGUI (){
		for(int i=0;i<inventoryList.Count;i++){
			// Icons are 50-pixel squares placed 60 pixels apart, so the third (i = 2) is drawn at
			// y = 130.
			GUI.DrawTexture(new Rect(10,10+60*i,50,50),inventoryList[i].itemIcon);
		}
	}
}
