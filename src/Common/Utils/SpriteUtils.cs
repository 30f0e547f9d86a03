namespace Common.Utils 
{
	static public class SpriteUtils
	{
		/// <summary>
		/// Keeps the left part of the sprite: with width 200 and percent 0.5 the rect is 100 wide
		/// at full height. The rect starts at texture origin (0,0), not at the sprite's own texture
		/// rect.
		/// </summary>
		static public UnityEngine.Sprite GetCropSpriteWidthByPercent(UnityEngine.Sprite sourceSprite, float percent, int spriteWidth, int spriteHeight)
		{
			return UnityEngine.Sprite.Create(sourceSprite.texture,
			                                 new UnityEngine.Rect(0, 0, spriteWidth*percent, spriteHeight),
			                                 sourceSprite.bounds.min,
			                                 sourceSprite.pixelsPerUnit);
		}
		
		static public UnityEngine.Sprite GetCropSpriteWidthByPercent(UnityEngine.Sprite sourceSprite, float percent)
		{
			float spriteWidth = sourceSprite.textureRect.width;
			float spriteHeight = sourceSprite.textureRect.height;
			// Width and height are truncated to whole pixels before cropping.
			return GetCropSpriteWidthByPercent(sourceSprite, percent, (int)spriteWidth, (int)spriteHeight);
		}	
	}
}
