/*
 * Registers this object's position, rotation, scale, layer name, tag, ID and name with SaveCtrl on
 * Start, and removes that ID from SaveCtrl when the object is destroyed.
 */
using UnityEngine;

public class ItemSave : MonoBehaviour {
    [HideInInspector]
    public int ID=-1;
    public void addkey()
    { 
        SaveCtrl.Instance.ExistList(new Infomation(transform.position, transform.rotation, transform.localScale, LayerMask.LayerToName(gameObject.layer), gameObject.tag, ID, gameObject.name));
    }

    private void OnDestroy()
    {
        SaveCtrl.Instance.RemoveList(ID);
    }

    private void Start()
    {
        if (ID == -1)
        {
            System.DateTime dt = System.DateTime.Now;
            // An unset ID becomes milliseconds since midnight plus a random 0–9999; for example,
            // 10:00:00.500 gives 36000500 plus that offset.
            ID = dt.Hour * 3600*1000 + dt.Minute * 60*1000 + dt.Second * 1000+dt.Millisecond+UnityEngine.Random.Range(0,10000);
        }
        addkey();
    }
}
