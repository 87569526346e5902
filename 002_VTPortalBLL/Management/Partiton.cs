/*
 * Lazily splits a sequence into consecutive chunks of a fixed size, with the last chunk holding
 * the remainder.
 */
using System.Collections.Generic;
using System.Linq;
namespace VTPortal.BLL.Management
{
        public class Partiton
        {
            /// <summary>
            /// With 7 items and size 3 it yields [a,b,c], [d,e,f], [g], and an empty source yields
            /// nothing. Nothing runs until enumeration starts. At that point a size of 0 throws
            /// DivideByZeroException at the first element, and a negative size throws when the
            /// buffer is created.
            /// </summary>
            public static IEnumerable<IEnumerable<T>> Partition<T>(IEnumerable<T> source, int size)
            {
                List<T> partition = new List<T>(size);
                int counter = 0;
                using (IEnumerator<T> enumerator = source.GetEnumerator()) {
                    while(enumerator.MoveNext()){
                           partition.Add(enumerator.Current);
                        counter++;
                        if (counter % size == 0)
                        {
                            // A copy is yielded because the buffer is cleared and reused right
                            // after.
                            yield return partition.ToList();
                            partition.Clear();
                            counter = 0;
                        }
                    }
                    if (counter != 0)
                    {
                        // The last partial chunk is the buffer itself rather than a copy.
                        yield return partition;
                    }
                }
            }
        }
    
}
