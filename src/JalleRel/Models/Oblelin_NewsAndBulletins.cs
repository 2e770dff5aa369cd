/*
 * Holds a news item with an integer id, title, description and author. Nothing here validates or
 * trims the text.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// News / bulletin item.
    /// </summary>
    public class Oblelin_NewsAndBulletins
    {
        public int NewsId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string EntryBy { get; set; }
    }
}
