using UnityEngine;

//垃圾桶
public class Trash : HightLight
{
}
