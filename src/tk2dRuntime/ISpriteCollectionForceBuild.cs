/*
 * Contract for components that report sprite-collection use and can be force-rebuilt.
 */
using UnityEngine;

namespace tk2dRuntime
{
	public interface ISpriteCollectionForceBuild
	{
		bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
		
		void ForceBuild();
	}
}
