/*
 * A list of three-string tuples; the constructor adds nothing, so it starts empty.
 */
using System;
using System.Collections.Generic;

namespace MelnoRel.net
{
    public class Find_spoco_result : List<Tuple<String, String, String>>
    {
        public Find_spoco_result()
        { 
        
        }
    }
}
