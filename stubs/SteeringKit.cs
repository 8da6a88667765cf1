// Stand-in for the steering input kit (outside code): the game only turns these on and off.
using UnityEngine;

public class accelerometerController : MonoBehaviour { }

public class SteeringWheelCanvas : MonoBehaviour { }
