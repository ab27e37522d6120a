/* Stands in for AtlasWriter, the game's native render plug-in, which copies sprites into an atlas
 * texture on the render thread. The functions are the four that the game's DllImports name
 * (gtGameManager, pellaNo/Rendering/AtlasObject). It runs on the "null" device, as in batch mode:
 * GetRenderingDevice answers kGfxRendererNull (4), a sprite write is accepted and nothing is drawn,
 * there is no native texture, and the render event does nothing. */

enum { kGfxRendererNull = 4 };

int GetRenderingDevice(void)
{
	return kGfxRendererNull;
}

/* The write is only queued on a real device; the null device has nothing to write to. */
int AddSpriteToNativeTexture(void *nativePtr, float x, float y, int w, int h, int pixFmt, int sz,
	const unsigned char *textureData)
{
	return 1;
}

int GetTexturePointer(void)
{
	return 0;
}

static void OnRenderEvent(int eventID)
{
}

void *GetRenderEventFunc(void)
{
	return (void *)OnRenderEvent;
}
