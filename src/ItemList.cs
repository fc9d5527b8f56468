/*
 * Tallies what has been added to a dish by name. A repeated name raises that entry's count instead
 * of adding a new entry, and ReMoveLst empties the tally.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemAttribute
{
    public string name;
    public string path;
    public int count;
    public ItemAttribute(string _name,string _path)
    {
        name = _name;
        path = _path;
        count = 1;
    }
}

public class ItemList : MonoBehaviour
{
    public List<ItemAttribute> itemLst=new List<ItemAttribute>() ;
    public void Add(string _name,string _path)
    {
        ItemAttribute it = null;
        for(int i=0;i<itemLst.Count;i++)
        {
            if(_name == itemLst[i].name)
            {
                it = itemLst[i];
                break;
            }
        }
        if (it != null)
        {
            it.count++;
            return;
        }
        itemLst.Add(new ItemAttribute(_name, _path));
    }

    public void ReMoveLst()
    {
        itemLst.Clear();
    }
}
