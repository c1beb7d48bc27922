using UnityEngine;

/// <summary>Reserve-service page, active-service panel (shown and hidden by the page; its list lives under ScrollView/UIGrid).</summary>
public class BottomPart_0 : MonoBehaviour
{
}
