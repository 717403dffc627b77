/*
 * Collects received bytes and cuts them into packets marked by a head sequence, a finish sequence
 * or both. Bytes are added to the list itself, or passed to Splitter(byte[]); Splitter then drains
 * the list, matches the markers byte by byte and returns each packet it completed. The unfinished
 * tail and the match positions live in fields, so a packet or even a marker may span several
 * calls, and one instance holds the state of one byte stream.
 */
using System;
using System.Collections.Generic;

namespace Snail
{
	public class SegmentationStream : List<byte>
	{
		private byte[] _headBits;
		private byte[] _finishBits;
		private bool _incomplete;
		/// <summary>
		/// Bytes of a started but unfinished packet, kept between calls; the head that opened the
		/// packet is not stored here and is put back when the packet is emitted.
		/// </summary>
		private List<byte> cache = new List<byte>();
		/// <summary>
		/// How many marker bytes have matched so far; kept across calls so a marker split between
		/// two reads still matches.
		/// </summary>
		private int headIndex;
		private int finishIndex;
		private bool headFound;

		/// <summary>
		/// 清空缓存的数据。
		/// </summary>
		public virtual void FlushCache() {
			cache.Clear();
		}

		/// <summary>
		/// 将数据进行分割。
		/// </summary>
		/// <returns>返回一组完整的字节流。</returns>
		public virtual IList<byte[]> Splitter() {
			// With neither marker set there is nothing to cut on, so this throws.
			if ( HeadBits == null || HeadBits.Length == 0 ) {
				if ( FinishBits == null || FinishBits.Length == 0 ) {
					throw new Exception( "HeadBits 与 FinishBits 不能同时为 null，且长度不能为 0。" );
				}
			}
			var results = new List<byte[]>();
			var tempBuffer = new List<byte>();
			// Takes the pending bytes and empties the list, so each byte is scanned once and bytes
			// added later wait for the next call.
			var newBuffer = ToArray();

			Clear();
			if ( HeadBits != null && HeadBits.Length > 0 && FinishBits != null && FinishBits.Length > 0 ) {
				// Leftover bytes mean a head was already seen, so scanning resumes inside a
				// packet.
				if ( cache.Count > 0 ) {
					headFound = true;
				}
				tempBuffer.AddRange( cache );
				FlushCache();
				foreach ( var b in newBuffer ) {
					if ( headFound ) {
						tempBuffer.Add( b );
					}
					// A mismatch after a partial match resets the position and retries the same
					// byte as a possible new start; the head bytes are never added to tempBuffer.
					if ( !headFound ) {
						while ( true ) {
							if ( HeadBits[ headIndex ] == b ) {
								headIndex++;
								if ( headIndex == HeadBits.Length ) {
									headIndex = 0;
									headFound = true;
									break;
								}
							}
							else {
								if ( headIndex > 0 ) {
									headIndex = 0;
									continue;
								}
							}
							break;
						}
					}
					// With head {0xAA} and finish {0x55}, AA 01 02 55 yields AA 01 02 55: the
					// finish bytes are already collected and the head is inserted in front. Bytes
					// before a head are dropped.
					if ( headFound ) {
						while ( true ) {
							if ( FinishBits[ finishIndex ] == b ) {
								finishIndex++;
								if ( finishIndex == FinishBits.Length ) {
									finishIndex = 0;
									if ( tempBuffer.Count > 0 ) {
										tempBuffer.InsertRange( 0, HeadBits );
										results.Add( tempBuffer.ToArray() );
										tempBuffer.Clear();
									}
									headFound = false;
									break;
								}
							}
							else {
								if ( finishIndex > 0 ) {
									finishIndex = 0;
									continue;
								}
							}
							break;
						}
					}
				}
				SetCache( tempBuffer );
				return results;
			}
			// Head only: each head closes the packet before it. With head {0xAA}, AA 01 AA 02
			// gives AA 01 when the second AA completes, since the collected 01 AA gets the head in
			// front and its trailing copy removed; 02 is left over.
			if ( HeadBits != null && HeadBits.Length > 0 ) {
				if ( cache.Count > 0 ) {
					headFound = true;
				}
				tempBuffer.AddRange( cache );
				FlushCache();
				foreach ( var b in newBuffer ) {
					if ( headFound ) {
						tempBuffer.Add( b );
					}
					while ( true ) {
						if ( HeadBits[ headIndex ] == b ) {
							headIndex++;
							if ( headIndex == HeadBits.Length ) {
								headIndex = 0;
								headFound = true;
								if ( tempBuffer.Count > 0 ) {
									tempBuffer.InsertRange( 0, HeadBits );
									tempBuffer.RemoveRange( tempBuffer.Count - HeadBits.Length, HeadBits.Length );
									results.Add( tempBuffer.ToArray() );
									tempBuffer.Clear();
								}
								break;
							}
						}
						else {
							if ( headIndex > 0 ) {
								headIndex = 0;
								continue;
							}
						}
						break;
					}
				}
				// Leftover is cached, or with Incomplete set returned at once with its head, and
				// the stream then waits for a new head.
				if ( tempBuffer.Count > 0 ) {
					if ( !Incomplete ) {
						SetCache( tempBuffer );
					}
					else {
						tempBuffer.InsertRange( 0, HeadBits );
						results.Add( tempBuffer.ToArray() );
						tempBuffer.Clear();
						headFound = false;
					}
				}
				return results;
			}
			// Finish only: every byte belongs to a packet ending with the marker; with finish
			// {0x0D, 0x0A}, 01 0D 0A 02 yields 01 0D 0A and caches 02.
			if ( FinishBits != null && FinishBits.Length > 0 ) {
				headFound = true;
				tempBuffer.AddRange( cache );
				FlushCache();
				foreach ( var b in newBuffer ) {
					tempBuffer.Add( b );
					while ( true ) {
						if ( FinishBits[ finishIndex ] == b ) {
							finishIndex++;
							if ( finishIndex == FinishBits.Length ) {
								finishIndex = 0;
								if ( tempBuffer.Count > 0 ) {
									results.Add( tempBuffer.ToArray() );
									tempBuffer.Clear();
								}
								break;
							}
						}
						else {
							if ( finishIndex > 0 ) {
								finishIndex = 0;
								continue;
							}
						}
						break;
					}
				}
				SetCache( tempBuffer );
				return results;
			}
			return new List<byte[]>();
		}

		/// <summary>
		/// Replaces the cache only when there are leftover bytes.
		/// </summary>
		private void SetCache( List<byte> buffer ) {
			if ( buffer.Count > 0 ) {
				FlushCache();
				cache.AddRange( buffer );
				buffer.Clear();
			}
		}

		/// <summary>
		/// 将数据添加到缓冲区进行分割。
		/// </summary>
		/// <param name="data">字节流数据。</param>
		public virtual IList<byte[]> Splitter( byte[] data ) {
			AddRange( data );
			return Splitter();
		}

		/// <summary>
		/// 指示分割字节流时的头部字节流。
		/// </summary>
		public virtual byte[] HeadBits
		{
			get
			{
				return _headBits;
			}
			set
			{
				_headBits = value;
			}
		}

		/// <summary>
		/// 指示分割字节流时的结尾字节流。
		/// </summary>
		public virtual byte[] FinishBits
		{
			get
			{
				return _finishBits;
			}
			set
			{
				_finishBits = value;
			}
		}

		/// <summary>
		/// 指示仅指定头部字节流时，是否将剩余的数据作为不完整的数据包返回；否则将其缓存。
		/// </summary>
		public bool Incomplete
		{
			get
			{
				return _incomplete;
			}
			set
			{
				_incomplete = value;
			}
		}
	}
}
