/*
 * Draws the path that links two matched tiles as up to three straight sprite segments, one between
 * each pair of consecutive grid positions in the matched way. Each segment is placed at its origin
 * cell, rotated according to where the next cell lies, and stretched to the distance between the
 * two cells. The table passed to TableUtil maps grid coordinates to local positions, so segments
 * line up with the tiles.
 */
using System;
using UnityEngine;

public class ConnectorView : ConnectorViewViewBase
{
	public UISprite Line1;

	public UISprite Line2;

	public UISprite Line3;

	public ConnectorView() { }
	
	public override void MatchedWayChanged(MatchedWayViewModel way) {
		base.MatchedWayChanged(way);

		// A null or empty way hides every segment, and a way with only one position also ends up
		// with every segment off.
		if (way == null || way.Positions.Count == 0) {
			Line1.gameObject.SetActive(false);
			Line2.gameObject.SetActive(false);
			Line3.gameObject.SetActive(false);
		} else {
			// Each line is on exactly when the path has its segment, so the extra lines of an
			// earlier, longer path are turned off.
			Line1.gameObject.SetActive(way.Positions.Count > 1);
			Line2.gameObject.SetActive(way.Positions.Count > 2);
			Line3.gameObject.SetActive(way.Positions.Count > 3);
			if (way.Positions.Count > 1) {
				DrawLine(Line1, way.Positions[0], way.Positions[1]);
			}
			if (way.Positions.Count > 2) {
				DrawLine(Line2, way.Positions[1], way.Positions[2]);
			}
			if (way.Positions.Count > 3) {
				DrawLine(Line3, way.Positions[2], way.Positions[3]);
			}
		}

	}

	private void DrawLine(UISprite line, VectorTable origin, VectorTable target) {

		line.transform.localPosition = TableUtil.GetLocalPostionAnimal(PikachuTable, origin);

		// When both cells share a column the segment is vertical: it turns 90 degrees about
		// Vector3.back if the origin row is greater, and -90 otherwise. A horizontal segment uses
		// 180 degrees when the origin column is greater, and 0 otherwise.
		if (origin.Column == target.Column) {
			if (origin.Row > target.Row) {
				line.transform.localRotation = Quaternion.AngleAxis(90, Vector3.back);
			} else {
				line.transform.localRotation = Quaternion.AngleAxis(-90, Vector3.back);
			}
		} else {
			if (origin.Column > target.Column) {
				line.transform.localRotation = Quaternion.AngleAxis(180, Vector3.back);
			} else {
				line.transform.localRotation = Quaternion.AngleAxis(0, Vector3.back);
			}
		}

		// Width is the distance between the two positions TableUtil gives, truncated to int, plus
		// half the line's height. For example, height 20 with positions 100 apart gives width 110.
		if (origin.Column == target.Column) {
			line.width = line.height / 2 + (int)Math.Abs(TableUtil.GetPositionAnimalY(PikachuTable, origin.Row) - TableUtil.GetPositionAnimalY(PikachuTable, target.Row));
		} else {
			line.width = line.height / 2 + (int)Math.Abs(TableUtil.GetPositionAnimalX(PikachuTable, origin.Column) - TableUtil.GetPositionAnimalX(PikachuTable, target.Column));
		}


	}
}
