using UnityEngine;

/// <summary>
/// One sensor sample: type 1 is acceleration, type 2 attitude.
/// </summary>
public class SensorEvent {
	public float[] values = new float[3];
	public int type;

	public void setType(int type) {
		this.type = type;
	}
}
