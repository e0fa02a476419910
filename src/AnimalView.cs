/*
 * Renders one board tile and keeps it in step with its view model. The checked flag swaps the
 * button background, the type number becomes the tile's sprite name, and the grid position is
 * turned into a local position through the tile's parent table.
 */
using System;
using UnityEngine;

public class AnimalView : AnimalViewViewBase
{

	public UIButton MyButton;

	public UISprite AnimalImage;

	public UISprite BackroundImage;

	public AnimalView() { }
    
	public override void IsCheckedChanged(Boolean isChecked) {
		base.IsCheckedChanged(isChecked);
		MyButton.normalSprite = isChecked ? "bg_animal_active" : "bg_animal_normal";
	}
	
	public override void AliveChanged(Alive alive) {
		base.AliveChanged(alive);
		if (alive == Alive.Dying) {
			// The tile shrinks to zero over 0.2 seconds, and iTween then calls
			// OnCompleteDestroyAnimation by its name, so renaming that method means a dying tile
			// is never destroyed.
			iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.2f, "oncomplete", "OnCompleteDestroyAnimation"));
		} else if (alive == Alive.Dead) {
			// Dead skips the animation and destroys the tile at once.
			OnCompleteDestroyAnimation();
		}
	}

	private void OnCompleteDestroyAnimation() {
		if (gameObject != null) {
			Destroy(gameObject);
		}
	}
	
	public override void PositionChanged(VectorTable position) {
		base.PositionChanged(position);
		transform.localPosition = TableUtil.GetLocalPostionAnimal(Animal.ParentPikachuTable, position);
	}
	
	public override void TypeChanged(Int32 type) {
		base.TypeChanged(type);
		AnimalImage.spriteName = type.ToString();
	}
}
