/*
 * Drives one computer car with no match scene: the loop is reset, a disabled GameLogicControl with
 * only isToDriveCar set is added, and the car gets a far target. Tests in all classes run one at a
 * time because they share static input, settings and console state.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DrivingTests
{
	[Fact]
	public void ComputerCarDrivesToItsTargetAndShiftsUp()
	{
		PlayerLoop.Reset();
		GameLogicControl logic = new GameObject("logic").AddComponent<GameLogicControl>();
		logic.enabled = false;
		logic.isToDriveCar = true;
		GameObject go = new GameObject("car");
		go.AddComponent<Rigidbody>().mass = 1500;
		JRouteCar car = go.AddComponent<JRouteCar>();
		car.myTargetPosition = new Vector3(30, 0, 200);

		int topGear = 0;
		for (int i = 0; i < 600; i++) {
			PlayerLoop.Frame();
			// Keeps the highest gear reached, since the car may shift down again before the loop
			// ends.
			topGear = System.Math.Max(topGear, car.CurrentGear);
		}

		Assert.Empty(PlayerLoop.errors);
		Assert.True(go.transform.position.z > 60, "drove " + go.transform.position);
		Assert.True(go.transform.position.x > 5, "turned toward the target " + go.transform.position);
		Assert.True(topGear >= 2, "shifted up to " + topGear);
	}
}
