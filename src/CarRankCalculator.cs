/*
 * Each frame, ranks every car that has not finished its laps by counting how many other cars are
 * ahead of it. Finished cars keep their last rank.
 */
using UnityEngine;

public class CarRankCalculator : MonoBehaviour {
	public JCar[]cars;
	
	private GameHUD gameHUD;

	void Start() {
		gameHUD = (GameHUD)FindObjectOfType(typeof(GameHUD));
	}
	
	void Update () {
		for (var i = 0; i < cars.Length; i++)
		{
			var myCar = cars[i];
			if (myCar.lapsFinished == true)
			    continue;
			var myRank = 1;
			for (var j = 0; j < cars.Length; j++)
			{
				if (i == j)
					continue;
				var otherCar = cars[j];
				// A car is ahead if it has finished, is on a later lap, or is on the same lap with
				// a higher target index. At an equal index, it is ahead if it is nearer its
				// target. Exact ties add nothing.
				if (otherCar.lapsFinished == true)
				{
					myRank = myRank + 1;
				}
				else if (otherCar.lapIndex > myCar.lapIndex)
				{
					myRank = myRank + 1;
				}
				else if (otherCar.lapIndex == myCar.lapIndex)
				{
					if (otherCar.targetIndex > myCar.targetIndex)
					{
						myRank = myRank + 1;
					}
					else if (otherCar.targetIndex == myCar.targetIndex)
					{
						if (otherCar.targetDistance < myCar.targetDistance)
						{
							myRank = myRank + 1;
						}
					}
				}
			}
			myCar.rank = myRank;
		}
	}
}
