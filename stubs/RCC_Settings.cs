// Replacement for the car controller's settings singleton: the two steering flags that the
// settings screen writes, read by the gameplay scene, which is not part of these files.
public class RCC_Settings
{
	static RCC_Settings instance;

	public static RCC_Settings Instance
	{
		get {
			if (instance == null)
				instance = new RCC_Settings();
			return instance;
		}
	}

	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
}
