/*
 * Computes each incoming sensor reading's magnitude through the base listener and sends a
 * cursor-cancel command whenever it exceeds 10.
 */
using UnityEngine;

public class CursorCancelDetector : AccelSensorListener {
	
	public void onSensorChanged (SensorEvent arg0)
	{
		getValues(arg0);
		float magnitude = getSensorMagnitude(currentAccelerationValues);
		if(magnitude > 10.0f) {
			IOSProxy.SendCommand(BTCommand.createCursorCancelCmd ());
		}
	}
}
