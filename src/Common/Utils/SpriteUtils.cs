namespace Common.Utils 
{
	static public class SpriteUtils
	{
		/// <summary>
		/// Keeps the left part of the sprite: with width 200 and percent 0.5 the rect is 100 wide
		/// at full height. The rect starts where the sprite's own texture rect starts, and the pivot
		/// keeps the left part where it stood in the source.
		/// </summary>
		static public UnityEngine.Sprite GetCropSpriteWidthByPercent(UnityEngine.Sprite sourceSprite, float percent, int spriteWidth, int spriteHeight)
		{
			return UnityEngine.Sprite.Create(sourceSprite.texture,
			                                 new UnityEngine.Rect(sourceSprite.textureRect.x, sourceSprite.textureRect.y, spriteWidth*percent, spriteHeight),
			                                 new UnityEngine.Vector2(-sourceSprite.bounds.min.x * sourceSprite.pixelsPerUnit / (spriteWidth*percent),
			                                                         -sourceSprite.bounds.min.y * sourceSprite.pixelsPerUnit / spriteHeight),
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
