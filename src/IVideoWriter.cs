/*
 * Declares a disposable writer that accepts byte-array frames and exposes its output path.
 */
using System;
using System.Runtime.CompilerServices;

namespace App.Holders {
  internal interface IVideoWriter : IDisposable {
    string VideoPath { get; }

    void WriteFrame(byte[] p0, uint p1);
  }
}
