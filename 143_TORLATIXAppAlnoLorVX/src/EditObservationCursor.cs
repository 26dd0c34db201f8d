/*
 * Keeps at most one block-reference marker in the model's entity list, which marks a position in
 * 3D. Each Follow call removes the previous marker and adds a new one, scaled evenly by size. The
 * last size given is kept in m_size, so the one-argument Follow overload reuses it.
 */
using TORLATIX.ValvaRia.Core3d;
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace TORLATIX.App.AlnoLor.VX
{
    // Fast rendering of single cursor icon when user works in 'edit observation' mode.
    public class EditObservationCursor
    {
        protected Model m_viewportLayout;
        protected BlockReference m_cursor;
        protected double m_size = 1.0;
        protected static string sBlockName = "EditCursor";

        public EditObservationCursor(Model viewportLayout)
        {
            m_viewportLayout = viewportLayout;
        }

        private void CreateBlock()
        {
            m_viewportLayout.Blocks.Contains(sBlockName);
        }

        public void RemoveBlock()
        {
            m_viewportLayout.Blocks.Remove(sBlockName);
        }

        public void Remove()
        {
            if (m_cursor == null)
                return;
            // The entity leaves the model before it is disposed. Setting the field to null makes a
            // second Remove do nothing.
            m_viewportLayout.Entities.Remove(m_cursor);
            m_cursor.Dispose();
            m_cursor = null;
        }

        public void Follow(Point3D position, double size, bool refresh = false)
        {
            Remove();

            // The size is stored even when it is not positive. A later Follow(position) call then
            // adds nothing until a positive size is passed.
            m_size = size;

            // A null position or a size of zero or less only clears the marker.
            if (position == null || size <= 0.0)
                return;

            CreateBlock();
            m_cursor = new BlockReference(position, sBlockName, size, size, size, 0.0);
            m_viewportLayout.Entities.Add(m_cursor);

            // Refresh is optional so that callers making several changes can redraw once.
            if (refresh)
                m_viewportLayout.Refresh();
        }

        public void Follow(Point3D position, bool refresh = false)
        {
            Follow(position, m_size, refresh);
        }
    }
}
