/*
 * Copies each sensor sample's three values into one of two buffers chosen by its type, and gives
 * the length of a three-value vector.
 */
using UnityEngine;

/// <summary>
/// Keeps the latest acceleration and attitude samples apart.
/// </summary>
public class AccelSensorListener {
	protected float[] currentAccelerationValues = new float[3];
	protected float[] currentAttitudeValues = new float[3];

	protected void getValues(SensorEvent e) {
		// Other types are dropped; CopyTo throws if values holds more than three entries.
		if (e.type == 1) {
			e.values.CopyTo(currentAccelerationValues, 0);
		} else if (e.type == 2) {
			e.values.CopyTo(currentAttitudeValues, 0);
		}
	}

	protected float getSensorMagnitude(float[] values) {
		// For (3, 4, 0) this gives 5.
		return Mathf.Sqrt(values[0] * values[0] + values[1] * values[1] + values[2] * values[2]);
	}
}
