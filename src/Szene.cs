/*
 * Keeps this object across scene loads, since IslandWorld is set false before the check.
 */
using UnityEngine;

public class Szene : MonoBehaviour
{
    private bool IslandWorld;
    void Awake (){
        IslandWorld = false;
        if(!IslandWorld){
            DontDestroyOnLoad(this);
        }  
    }
}
