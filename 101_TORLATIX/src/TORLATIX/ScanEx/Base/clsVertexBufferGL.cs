using System;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace TORLATIX.ScanEx.Base
{
  /// <summary>
  /// Wraps one OpenGL buffer object; the static counters sum bytes and buffer counts over all
  /// instances.
  /// </summary>
  public class clsVertexBufferGL : IDisposable
  {
    //---------------------------------------------------------------------------------
    /* Klasse für Vertexbuffer (VBO, welche 3D-Koordinaten, 2D-Klassenkoordinaten, 3D-Normalen, 
         * und Farben enthalten)
         */
          
    uint m_VBOId; //Id des Buffers im Grafik-Speicher
    //Informationen über den Buffer:
    int m_numElements;  //Anzahl der Elemente (jedes Element hat folgenden Aufbau)
    //es werden folgende Elemente in dieser Reihenfolge im Buffer abgelegt: Gespeichert werden
    //3x3D-Koordinaten (9 Elemente), 3 x2D-Koordinaten (6 Elemente), 3 f (3-Elemente), und 4 f (4 Farbelemente) -> 22 Elemente p. V.
    int m_elementSize;  //Anzahl der Elemente pro Vertex
    int m_typeSize;     //Datentypgröße des verwendeten BaseType/float 4 Bytes
    BufferTarget m_targetTypeGL;  //Verwendung des Buffers als Vertexbuffer (ArrayBuffer) oder als Indexbuffer (ElementArrayBuffer)
    BufferUsageHint m_usageTypeGL;  //geplanter Zugriff auf den Buffer

    //VBO-Speicherstatistiken:
    static uint m_totalBufferSize;  //Gesamtspeicher in Bytes
    static uint m_totalBufferCount; //Anzahl der erzeugtenBuffer

    public uint VBOId  //properties
      {
        get { return m_VBOId; }
      }

    /// <summary>
    /// Creates no GL object, so no GL context is needed until Generate is called.
    /// </summary>
    public clsVertexBufferGL()
    {
      m_VBOId = 0;  //ungültige Id
      m_numElements = 0;  //Anzahl der Elemente (Koordinaten, Normalen, ...)
      m_elementSize = 0;  //Elementgröße: Anzahl der Elemente pro Datensatz
      m_typeSize = 0; //Datentypgröße für BaseType

      //Werttypen für VBO_Erstellung und Verwendung (Festplatte, Grafikkarten-RAM oder AGP-Ram, ...)
      // (http://msdn.microsoft.com/en-us/library/bb694121.aspx)
      // ARRAY_BUFFER: Buffertarge for vertex-attributes: Verwendung für Kanten, Deckflächen, VertexDarstellung
      m_targetTypeGL = BufferTarget.ArrayBuffer;
      //STREAM_DRAW: Möglicher & geplanter Zugriff auf den Datenpuffer: Daten werden einmal geschrieben und wenige Male gezeichnet
      m_usageTypeGL = BufferUsageHint.StreamDraw;
    }

    public void Dispose()
    {
      // An id of 0 means nothing is allocated, so a second Dispose neither deletes again nor
      // changes the statistics.
      if (m_VBOId != 0) //VBO zuvor erstellt 
      {
        //VBO aus dem Grafikspeicher (Id) löschen
        GL.DeleteBuffers(1, ref m_VBOId);
        // Subtracts the byte count computed from the fields as they are now, the same product
        // Generate added.
        m_totalBufferSize -= (uint)(m_numElements * m_elementSize * m_typeSize);
        m_totalBufferCount--;

        // Resetting the id makes later Dispose calls do nothing.
        m_VBOId = 0;
      }
    }

    public void Generate(VertexPNT[] data, int elementSize, int typeSize,
                 BufferTarget target, BufferUsageHint usage)
    {
      //(1) Initialisierung der Variablen und Objekte (ID, Spiecherbelegung)
      //Setzen der Attributwerte der instanzisierten VBO-Klasse:
      m_numElements = data.Length;  //Länge des Float-Arrays:  num3dCoordMem * 3 + num3dNormalMen * 3 + numTextMem * 2
      m_elementSize = elementSize;  //Element size 
      m_typeSize = typeSize; //Typegröße des BaseType/float
      m_targetTypeGL = target;  //Targettyp der Buffer-Operation definiert die Verwendung als Index- oder Vertieces-Buffer
      m_usageTypeGL = usage;

      // A second Generate replaces the old buffer rather than reusing it, so statistics count it
      // once.
      if (m_VBOId != 0)  //wenn bereits früher ein VBO erstellt wurde
      {
        Dispose();  //löschen des VBO's
      }

      //(2) VBO erzeugen und Daten in den Grafikspeicher schreiben 
      //Erzeuge eine neue VBO-Id im Grafik-RAM
      GL.GenBuffers(1, out m_VBOId);
      //binde diese VBO-ID: 
      GL.BindBuffer(m_targetTypeGL, m_VBOId);

      // Erzeuge den Buffer im Grafikram der Aufrufgröße:
      int iSize = m_numElements * m_elementSize * m_typeSize;

      //Übertrage die Daten aus Ram -> flacher Speicher: schreibe m_numElements von Daten mit der 
      // Größe von insgesamt Size in den Grafik-Puffer 
      GL.BufferData(m_targetTypeGL,
               (IntPtr)iSize,
               data, m_usageTypeGL);

      // Byte count, e.g. 100 vertices * 22 elements * 4 bytes = 8800 bytes.
      m_totalBufferSize += (uint)iSize;
      m_totalBufferCount++;
    }

    /// <summary>
    /// Binds first because another buffer may be bound to the same target; numIndexes counts
    /// indices, not primitives.
    /// </summary>
    void BindAndDrawElementsAs(BeginMode primitiveType, Int32 numIndexes,
                   DrawElementsType elementType, IntPtr indexes)
    {
      //VBO im Grafikram wird aktiviert: 
      GL.BindBuffer(m_targetTypeGL, m_VBOId);

      // Draw Punkte, Linien oder Triangles:
      GL.DrawElements(primitiveType, numIndexes, elementType, indexes);
    }
  }
}
