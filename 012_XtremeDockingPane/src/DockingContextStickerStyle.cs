/*
 * Two sticker styles for a docking context, valued 0 and 1 in declaration order.
 */
namespace XtremeDockingPane
{
    using System;
    using System.Runtime.InteropServices;
  
    [Guid("123AAADD-4700-44D7-844A-8E77479A2FF0")]
    public enum DockingContextStickerStyle
    {
        StickerStyleWhidbey,
        StickerStyleVisualStudio2005     
    }
}
