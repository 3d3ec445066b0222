// Replacement of the EZ GUI toolkit for this project: UIScrollList, a scrolling list of UIListItems (no member is called).
using UnityEngine;

public class UIScrollList : MonoBehaviour
{
}
