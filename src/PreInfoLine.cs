/*
 * Holds the title and value labels of one attribute line that HeroPosItem fills.
 */
using UnityEngine;

public class PreInfoLine : MonoBehaviour
{
    public UILabel PreInfoTitle;
    public UILabel ProIndovalue;
} 
