using UnityEngine;

/// <summary>
/// Sits on each row of the AB and MTX order panels. OrderManager finds the rows through it and
/// removes the ones named "orderItem" when it sets a panel up again.
/// </summary>
public class OrderItemController : MonoBehaviour
{
}
