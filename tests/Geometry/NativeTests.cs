// The geometry module's native-facing code, called as the native side calls it, on native memory
// laid out as the module reads it.
using System;
using System.Runtime.InteropServices;
using HiLib.Geometry;
using HiLib.GeomObjects;
using Xunit;

namespace GeometryTests
{
    /// <summary>
    /// Tests call Module1's native-facing functions directly on unmanaged memory built with
    /// stackalloc or Module1.AllocateMemory, laid out at the byte offsets those functions read.
    /// Set, Floats, Doubles and Ints write and read raw values. Node and ThreeNodeTree build one
    /// three-node tree with a head node, and the two iterator tests and the accessor test all walk
    /// that same layout. CountDeleted reads Module1.DeletedDisplayLists so a test can see how often
    /// a display list was deleted. The layouts put pointers four bytes apart and often store them
    /// in int slots, so they match a 32-bit process.
    /// </summary>
    public unsafe class NativeTests
    {
        /// <summary>
        /// Writes the values one after another as floats from target on, so the caller must reserve
        /// values.Length * 4 bytes; Set(min, 0f, 10, 20, 1, 11, 21), for example, fills min and the
        /// max that follows it.
        /// </summary>
        private static void Set(void* target, params float[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                ((float*)target)[i] = values[i];
            }
        }

        /// <summary>
        /// The first argument picks the overload: Set(left, 1.0, 2, 3) binds here and widens 2 and
        /// 3 to double, while Set(left, 1f, 2, 3) binds to the float version.
        /// </summary>
        private static void Set(void* target, params double[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                ((double*)target)[i] = values[i];
            }
        }

        /// <summary>
        /// Copies count floats into a managed array with Marshal.Copy so that Assert.Equal can
        /// compare them element by element.
        /// </summary>
        private static float[] Floats(void* source, int count)
        {
            float[] values = new float[count];
            Marshal.Copy((IntPtr)source, values, 0, count);
            return values;
        }

        private static double[] Doubles(void* source, int count)
        {
            double[] values = new double[count];
            Marshal.Copy((IntPtr)source, values, 0, count);
            return values;
        }

        /// <summary>
        /// Reads only the slots named by index, not a contiguous range; Ints(renderer, 0, 1, 17)
        /// returns renderer[0], renderer[1] and renderer[17].
        /// </summary>
        private static int[] Ints(int* source, params int[] slots)
        {
            int[] values = new int[slots.Length];
            for (int i = 0; i < slots.Length; i++)
            {
                values[i] = source[slots[i]];
            }
            return values;
        }

        /// <summary>A tree node: left link at byte 0, parent at 4, right at 8, nil flag at 21.</summary>
        private static void Node(byte* node, byte* left, byte* parent, byte* right, bool nil)
        {
            *(byte**)node = left;
            *(byte**)(node + 4) = parent;
            *(byte**)(node + 8) = right;
            // The nil flag is one byte at offset 21, set to 1 only for the head sentinel.
            node[21] = (byte)(nil ? 1 : 0);
        }

        /// <summary>Container (head at byte 4) at 0, head at 8, nodes a, root b, c at 32, 56, 80.</summary>
        private static void ThreeNodeTree(byte* block)
        {
            // The head sits at byte 8, and the nodes are 24 bytes apart from byte 32, so c ends at
            // byte 104; byte 4 of the container points at the head, and bytes 0 to 3 are left
            // unset.
            byte* head = block + 8, a = block + 32, b = block + 56, c = block + 80;
            *(byte**)(block + 4) = head;
            // Head's left points at the smallest node a, its parent at the root b and its right at
            // the largest node c, so in-order traversal gives a, b, c.
            Node(head, a, b, c, true);
            // The leaves a and c use the head as both children, which marks them as having no real
            // child; b's parent is the head because b is the root.
            Node(a, head, b, head, false);
            Node(b, a, head, c, false);
            Node(c, head, b, head, false);
        }

        /// <summary>
        /// Counts occurrences rather than testing presence, so a second delete of the same list
        /// would show up as 2.
        /// </summary>
        private static int CountDeleted(uint list)
        {
            return Array.FindAll(Module1.DeletedDisplayLists.ToArray(), deleted => deleted == list).Length;
        }

        // ---- Vector and point maths ----

        [Fact]
        public void DoubleVectorsAddSubtractScaleNegateAndCopy()
        {
            // Thirteen doubles: left, right, result and copy take three each, and block[12] holds
            // the scale factor.
            double* block = stackalloc double[13];
            Vector3D* left = (Vector3D*)block, right = (Vector3D*)(block + 3), result = (Vector3D*)(block + 6);
            Vector3D* copy = (Vector3D*)(block + 9);
            Set(left, 1.0, 2, 3);
            Set(right, 10.0, 20, 40);
            block[12] = 2.5;

            // Each operation takes (left, result, right), writes into result and returns result;
            // 1+10, 2+20 and 3+40 give 11, 22 and 43.
            Assert.True(Module1.AddVector3(left, result, right) == result);
            Assert.Equal(new double[] { 11, 22, 43 }, Doubles(result, 3));
            // Subtracts right from left: 1-10 = -9, 2-20 = -18, 3-40 = -37.
            Assert.True(Module1.SubtractVector3(left, result, right) == result);
            Assert.Equal(new double[] { -9, -18, -37 }, Doubles(result, 3));
            // The factor is passed by pointer; 2.5 times (1, 2, 3) gives (2.5, 5, 7.5).
            Assert.True(Module1.ScaleVector3(left, result, block + 12) == result);
            Assert.Equal(new double[] { 2.5, 5, 7.5 }, Doubles(result, 3));
            Assert.True(Module1.NegateVector3(left, result) == result);
            Assert.Equal(new double[] { -1, -2, -3 }, Doubles(result, 3));
            Vector3D.AssignFrom(copy, right);
            Assert.Equal(new double[] { 10, 20, 40 }, Doubles(copy, 3));
        }

        [Fact]
        public void FloatPointsAddSubtractScaleNegate()
        {
            float* block = stackalloc float[10];
            // left + 1 and left + 2 step by the struct size, which the layout takes to be three
            // floats, so result ends at block[8] and block[9] stays free for the factor.
            Pnt3dSingle* left = (Pnt3dSingle*)block, right = left + 1, result = left + 2;
            Set(left, 1f, 2, 3);
            Set(right, 0.5f, 0.25f, 4);
            block[9] = -2;

            // 1+0.5 = 1.5, 2+0.25 = 2.25 and 3+4 = 7.
            Assert.True(Module1.Add(left, result, right) == result);
            Assert.Equal(new[] { 1.5f, 2.25f, 7 }, Floats(result, 3));
            Assert.True(Module1.Subtract(left, result, right) == result);
            Assert.Equal(new[] { 0.5f, 1.75f, -1 }, Floats(result, 3));
            // Scaling by block[9] = -2 turns (1, 2, 3) into (-2, -4, -6).
            Assert.True(Module1.Scale(left, result, block + 9) == result);
            Assert.Equal(new[] { -2f, -4, -6 }, Floats(result, 3));
            Assert.True(Module1.Negate(left, result) == result);
            Assert.Equal(new[] { -1f, -2, -3 }, Floats(result, 3));
        }

        [Fact]
        public void FloatVectorNormalizesInPlaceAndCopies()
        {
            float* block = stackalloc float[9];
            Point3F* point = (Point3F*)block;
            Vector3F* copy = (Vector3F*)(block + 3), assigned = (Vector3F*)(block + 6);
            // (3, 4, 12) has length 13, so the unit vector is (3, 4, 12) / 13.
            Set(point, 3f, 4, 12);

            Module1.NormalizeFloatVector3(point);
            // The expected values are computed in double and rounded to float, so the normalized
            // floats must match them exactly.
            float[] unit = { (float)(3.0 / 13), (float)(4.0 / 13), (float)(12.0 / 13) };
            Assert.Equal(unit, Floats(point, 3));
            // The destination comes first and is also the return value.
            Assert.True(Module1.CopyFloatVector3(copy, point) == copy);
            Assert.Equal(unit, Floats(copy, 3));
            // Overwriting copy before assigning shows that AssignFrom takes the current source
            // values.
            Set(copy, 7f, 8, 9);
            Vector3F.AssignFrom(assigned, copy);
            Assert.Equal(new[] { 7f, 8, 9 }, Floats(assigned, 3));
        }

        [Fact]
        public void TwoAndFourComponentVectorsAddAndScale()
        {
            double* doubles = stackalloc double[6];
            float* floats = stackalloc float[9];
            Vector2D* left = (Vector2D*)doubles, right = (Vector2D*)(doubles + 2), sum = (Vector2D*)(doubles + 4);
            Vector4F* four = (Vector4F*)floats, scaled = (Vector4F*)(floats + 4);
            Set(left, 1.0, 2);
            Set(right, 10.0, 40);
            // One Set writes nine floats: four into four, four zeros into scaled, and the factor
            // 0.5 at floats[8].
            Set(four, 1f, 2, 3, 4, 0, 0, 0, 0, 0.5f);

            Assert.True(Module1.AddVector2D(left, sum, right) == sum);
            Assert.Equal(new double[] { 11, 42 }, Doubles(sum, 2));
            // 0.5 times (1, 2, 3, 4) gives (0.5, 1, 1.5, 2).
            Assert.True(Module1.ScaleVector4(four, scaled, floats + 8) == scaled);
            Assert.Equal(new[] { 0.5f, 1, 1.5f, 2 }, Floats(scaled, 4));
        }

        [Fact]
        public void PointInsideBoxOnlyWhenInsideOnEveryAxis()
        {
            float* block = stackalloc float[9];
            // point, min and max are three consecutive three-float vectors in block.
            Vector3F* point = (Vector3F*)block, min = point + 1, max = point + 2;
            // Fills min with (0, 10, 20) and max with (1, 11, 21) in one call.
            Set(min, 0f, 10, 20, 1, 11, 21);
            Set(point, 0.5f, 10.5f, 20.5f);
            Assert.True(Module1.IsPointInsideBox(point, min, max));

            // One coordinate at a time below the minimum, then above the maximum.
            for (int i = 0; i < 6; i++)
            {
                Set(point, 0.5f, 10.5f, 20.5f);
                // i % 3 picks the axis, and i < 3 moves it 1 below the minimum while later cases
                // move it 1 above the maximum; i = 4 makes y 11.5, past 11.
                block[i % 3] += i < 3 ? -1 : 1;
                Assert.False(Module1.IsPointInsideBox(point, min, max), "case " + i);
            }
        }

        // ---- Geometry buffers ----

        [Fact]
        public void TranslateMovesEveryPointAndTheBounds()
        {
            // The geometry buffer keeps its bounds min at byte 4 and max at byte 16, the point
            // count at byte 28, and the begin and end of the point storage at 36 and 40.
            byte* buffer = stackalloc byte[48];
            float* points = stackalloc float[6];
            float* move = stackalloc float[3];
            Set(buffer + 4, 0f, 0, 0, 1, 1, 1);
            *(int*)(buffer + 28) = 2;
            *(float**)(buffer + 36) = points;
            *(float**)(buffer + 40) = points + 6;
            // Two points, (0, 0, 0) and (1, 1, 1), matching the count of 2.
            Set(points, 0f, 0, 0, 1, 1, 1);
            Set(move, 2f, -1, 0.5f);

            // Translate adds the move to every point and to both bounds.
            Module1.Translate((GeometryBuffer*)buffer, (Vector3F*)move);

            // (0, 0, 0) + (2, -1, 0.5) and (1, 1, 1) + (2, -1, 0.5); the bounds move by the same
            // amounts.
            Assert.Equal(new[] { 2f, -1, 0.5f, 3, 0, 1.5f }, Floats(points, 6));
            Assert.Equal(new[] { 2f, -1, 0.5f, 3, 0, 1.5f }, Floats(buffer + 4, 6));
        }

        [Fact]
        public void TranslateWithoutAWholePointLeavesTheBounds()
        {
            // Begin and end are plain numbers 11 bytes apart, short of one three-float point, so
            // the test expects Translate to leave the bounds as they are without reading any
            // point.
            byte* buffer = stackalloc byte[48];
            float* move = stackalloc float[3];
            Set(buffer + 4, 0f, 0, 0, 1, 1, 1);
            *(int*)(buffer + 28) = 1;
            *(int*)(buffer + 36) = 1000;
            *(int*)(buffer + 40) = 1011;
            Set(move, 2f, 2, 2);

            Module1.Translate((GeometryBuffer*)buffer, (Vector3F*)move);

            Assert.Equal(new[] { 0f, 0, 0, 1, 1, 1 }, Floats(buffer + 4, 6));
        }

        [Fact]
        public void SurfaceMeshBoundsAreCopied()
        {
            // A 28-byte mesh whose bounds min and max lie at bytes 4 to 27.
            byte* mesh = stackalloc byte[28];
            float* result = stackalloc float[6];
            Set(mesh + 4, 1f, 2, 3, 4, 5, 6);

            Vector3F* min = (Vector3F*)result, max = min + 1;
            // Both getters write into the out vector and return it.
            Assert.True(Module1.GetBoundsMin((SurfaceMesh*)mesh, min) == min);
            Assert.True(Module1.GetBoundsMax((SurfaceMesh*)mesh, max) == max);

            Assert.Equal(new[] { 1f, 2, 3, 4, 5, 6 }, Floats(result, 6));
        }

        [Fact]
        public void GeometryVertexCopiesTheIndexedPoint()
        {
            byte* buffer = stackalloc byte[48];
            float* points = stackalloc float[9];
            float* floats = stackalloc float[3];
            Vector3F* vertex = (Vector3F*)floats;
            *(float**)(buffer + 36) = points;
            *(float**)(buffer + 40) = points + 9;
            Set(points, 1f, 2, 3, 4, 5, 6, 7, 8, 9);

            // Index 2 reads floats 6 to 8 of the point storage.
            Assert.True(Module1.GetGeometryVertex((GeometryBuffer*)buffer, vertex, 2) == vertex);
            Assert.Equal(new[] { 7f, 8, 9 }, Floats(vertex, 3));
        }

        [Fact]
        public void VectorSizesCountWholeElements()
        {
            // Slot 1 is begin and slot 2 is end, 38 bytes apart; Size counts whole elements only,
            // so for four-byte floats 38 / 4 = 9.5 gives 9.
            int* vector = stackalloc int[4];
            vector[1] = 1000;
            vector[2] = 1038;
            Assert.Equal(3u, Module1.Size((std.vectorbase*)vector));
            Assert.Equal(9u, Module1.Size((std.vectorFloat*)vector));
            // With begin zero, both sizes are 0 whatever end holds.
            vector[1] = 0;
            Assert.Equal(0u, Module1.Size((std.vectorbase*)vector));
            Assert.Equal(0u, Module1.Size((std.vectorFloat*)vector));
        }

        [Fact]
        public void ReleaseFreesFloatStorageOnceAndEmptiesTheVector()
        {
            int* vector = stackalloc int[4];
            // Slots 1, 2 and 3 hold begin, end and capacity end of a 16-byte block from
            // AllocateMemory.
            vector[1] = (int)Module1.AllocateMemory(16);
            vector[2] = vector[1] + 16;
            vector[3] = vector[1] + 16;

            // Release frees the storage and zeroes all three slots.
            Module1.Release((std.vectorFloat*)vector);
            Assert.Equal(new[] { 0, 0, 0 }, Ints(vector, 1, 2, 3));
            // A second Release sees begin zero and leaves the slots at zero, so the block is not
            // freed twice.
            Module1.Release((std.vectorFloat*)vector);
            Assert.Equal(new[] { 0, 0, 0 }, Ints(vector, 1, 2, 3));
        }

        // ---- Managed objects in native slots ----

        [Fact]
        public void StringHandleHoldsItsTargetUntilFreed()
        {
            // The handle is stored as one int in the slot.
            int* slot = stackalloc int[1];
            StringHandle* handle = (StringHandle*)slot;
            // A newly allocated handle is nonzero and has a null target.
            Assert.True(Module1.AllocateGCHandle(handle) == handle);
            Assert.NotEqual(0, *slot);
            Assert.Null(Module1.GetHandleTarget(handle));
            Assert.True(Module1.SetHandleTarget(handle, "model") == handle);
            Assert.Equal("model", Module1.GetHandleTarget(handle));

            // Freeing zeroes the slot, and after that GetHandleTarget throws
            // InvalidOperationException.
            Module1.FreeGCHandle(handle);
            Assert.Equal(0, *slot);
            Assert.Throws<InvalidOperationException>(() => Module1.GetHandleTarget(handle));
        }

        [Fact]
        public void ProjectHandleHoldsTheAssignedProject()
        {
            int* slot = stackalloc int[1];
            *slot = (int)GCHandle.ToIntPtr(GCHandle.Alloc(null));
            ProjectHandle* handle = (ProjectHandle*)slot;
            var project = new Norvalin.Isa.Domain.CadCam.CCProject();

            Assert.True(Module1.Assign(handle, project) == handle);
            Assert.Same(project, Module1.GetProject(handle));
            // FreeHandle zeroes the slot, so GetProject then throws.
            Module1.FreeHandle(handle);

            Assert.Equal(0, *slot);
            Assert.Throws<InvalidOperationException>(() => Module1.GetProject(handle));
        }

        [Fact]
        public void DictionaryHandlesAreFreedAndCleared()
        {
            // Each slot holds a live handle to its own object.
            int* slots = stackalloc int[2];
            slots[0] = (int)GCHandle.ToIntPtr(GCHandle.Alloc(new object()));
            slots[1] = (int)GCHandle.ToIntPtr(GCHandle.Alloc(new object()));

            Module1.FreeHandle((DictionaryHandle*)slots);
            Module1.FreeHandle((ParameterDictionaryHandle*)(slots + 1));

            Assert.Equal(new[] { 0, 0 }, Ints(slots, 0, 1));
            // Freeing a zeroed slot a second time throws rather than passing silently.
            Assert.Throws<InvalidOperationException>(() => Module1.FreeHandle((DictionaryHandle*)slots));
            Assert.Throws<InvalidOperationException>(() => Module1.FreeHandle((ParameterDictionaryHandle*)(slots + 1)));
        }

        [Fact]
        public void QStringConvertsItsCountedCharactersAndEmptyToNull()
        {
            // The data block is an int character count followed by UTF-16 characters; five
            // characters take 10 of the 12 bytes after the count.
            int* data = stackalloc int[4];
            data[0] = 3;
            Marshal.Copy("Hé!xy".ToCharArray(), 0, (IntPtr)(data + 1), 5);
            // The QString itself is a single pointer to the data block.
            int* slot = stackalloc int[1];
            *slot = (int)data;

            // Only the three counted characters are converted, so "xy" is ignored.
            Assert.Equal("Hé!", Module1.ConvertQStringToString((QString*)slot));
            // A count of zero gives null, not an empty string.
            data[0] = 0;
            Assert.Null(Module1.ConvertQStringToString((QString*)slot));
        }

        // ---- Native containers ----

        [Fact]
        public void ListIteratorsWalkTheTreeBothWays()
        {
            byte* tree = stackalloc byte[104];
            ThreeNodeTree(tree);
            // Each iterator takes two ints, its container and then its node.
            int* iterators = stackalloc int[4];
            std.SliceSet.iterator* it = (std.SliceSet.iterator*)iterators, end = (std.SliceSet.iterator*)(iterators + 2);
            var node = (std.SliceSet.const_iterator*)it;
            // A new iterator starts at the head node, the end position.
            Assert.True(Module1.MakeSliceSetIterator((std.SliceSet*)tree, it) == it);
            Module1.MakeSliceSetIterator((std.SliceSet*)tree, end);
            Assert.True(Module1.GetSliceSetConstIteratorNode(node) == (std.SliceTree._Node*)(tree + 8));

            // Decrementing from the head goes to the rightmost node c at byte 80.
            Assert.True(Module1.DecrementSliceSetIterator(it) == it);
            Assert.True(Module1.GetSliceSetConstIteratorNode(node) == (std.SliceTree._Node*)(tree + 80));
            // Two more steps go from c to b and then to a at byte 32.
            Module1.DecrementSliceSetIterator(it);
            Module1.DecrementSliceSetIterator(it);
            Assert.True(Module1.GetSliceSetConstIteratorNode(node) == (std.SliceTree._Node*)(tree + 32));
            // Advancing from a goes to its in-order successor b at byte 56.
            Assert.True(Module1.AdvanceSliceSetIterator(it) == it);
            Assert.True(Module1.GetSliceSetConstIteratorNode(node) == (std.SliceTree._Node*)(tree + 56));
            Assert.False(Module1.SliceSetConstIteratorEquals(node, (std.SliceSet.const_iterator*)end));
            // From b, two advances reach c and then the head, which equals end.
            Module1.AdvanceSliceSetIterator(it);
            Module1.AdvanceSliceSetIterator(it);
            Assert.True(Module1.SliceSetConstIteratorEquals(node, (std.SliceSet.const_iterator*)end));
        }

        [Fact]
        public void SetIteratorsWalkTheTreeBothWays()
        {
            // Runs the same walk with the MeshSliceSet types over the same tree layout.
            byte* tree = stackalloc byte[104];
            ThreeNodeTree(tree);
            int* iterators = stackalloc int[4];
            std.MeshSliceSet.iterator* it = (std.MeshSliceSet.iterator*)iterators, end = (std.MeshSliceSet.iterator*)(iterators + 2);
            var node = (std.MeshSliceSet.const_iterator*)it;
            Assert.True(Module1.MakeSetIterator((std.MeshSliceSet*)tree, it) == it);
            Module1.MakeSetIterator((std.MeshSliceSet*)tree, end);
            Assert.True(Module1.GetSetConstIteratorNode(node) == (std.MeshSliceTree._Node*)(tree + 8));

            Assert.True(Module1.DecrementSetIterator(it) == it);
            Assert.True(Module1.GetSetConstIteratorNode(node) == (std.MeshSliceTree._Node*)(tree + 80));
            Module1.DecrementSetIterator(it);
            Module1.DecrementSetIterator(it);
            Assert.True(Module1.GetSetConstIteratorNode(node) == (std.MeshSliceTree._Node*)(tree + 32));
            Assert.True(Module1.AdvanceSetIterator(it) == it);
            Assert.True(Module1.GetSetConstIteratorNode(node) == (std.MeshSliceTree._Node*)(tree + 56));
            Assert.False(Module1.SetConstIteratorEquals(node, (std.MeshSliceSet.const_iterator*)end));
            Module1.AdvanceSetIterator(it);
            Module1.AdvanceSetIterator(it);
            Assert.True(Module1.SetConstIteratorEquals(node, (std.MeshSliceSet.const_iterator*)end));
        }

        [Fact]
        public void TreeAccessorsReachTheNodeFields()
        {
            byte* tree = stackalloc byte[104];
            ThreeNodeTree(tree);
            // head + 1, head + 2 and head + 3 rely on the node type being 24 bytes, the spacing
            // ThreeNodeTree uses.
            std.SliceTree._Node* head = (std.SliceTree._Node*)(tree + 8), a = head + 1, b = head + 2, c = head + 3;
            // The root comes from the head's parent link and the rightmost node from its right
            // link.
            Assert.True(*Module1.GetTreeRootPointer((std.SliceSet*)tree) == b);
            Assert.True(*Module1.GetTreeRightmostPointer((std.SliceSet*)tree) == c);
            Assert.True(*Module1.GetTreeNodeLeftLink(b) == a);
            Assert.True(*Module1.GetTreeNodeParentLink(a) == b);
            Assert.True(*Module1.GetTreeNodeRightLink(b) == c);
            Assert.Equal(1, *Module1.GetTreeNodeNilFlag(head));
            Assert.Equal(0, *Module1.GetTreeNodeNilFlag(b));
            // A node's value starts at byte 12, right after the three links.
            Assert.True(Module1.GetTreeNodeValuePointer(b) == (byte*)b + 12);

            // The same memory is read again through the MeshSliceTree accessors.
            std.MeshSliceTree._Node* sa = (std.MeshSliceTree._Node*)a, sb = (std.MeshSliceTree._Node*)b, sc = (std.MeshSliceTree._Node*)c;
            Assert.True(*Module1.GetSetRootPointer((std.MeshSliceSet*)tree) == sb);
            Assert.True(*Module1.GetSetRightmostPointer((std.MeshSliceSet*)tree) == sc);
            Assert.True(*Module1.GetSetNodeLeftLink(sb) == sa);
            Assert.True(*Module1.GetSetNodeParentLink(sa) == sb);
            Assert.True(*Module1.GetSetNodeRightLink(sb) == sc);
            Assert.Equal(1, *Module1.GetSetNodeNilFlag((std.MeshSliceTree._Node*)head));
            Assert.Equal(0, *Module1.GetSetNodeNilFlag(sb));
            Assert.True(Module1.GetSetTreeNodeValuePointer(sb) == (byte*)b + 12);
        }

        [Fact]
        public void SlicesAreOrderedByUnsignedAddress()
        {
            // The second address has its top bit set, so a signed comparison would put it below
            // the first; the order only holds if addresses compare unsigned.
            uint* slices = stackalloc uint[] { 0x00000010u, 0x80000010u };
            var low = (VJHiRendererPanExactPolymeshSlice**)slices;
            var high = low + 1;
            // The comparator object passed first is null.
            Assert.True(Module1.IsSliceLess(null, low, high));
            Assert.False(Module1.IsSliceLess(null, high, low));
            // Equal addresses are not less, so the order is strict.
            Assert.False(Module1.IsSliceLess(null, low, low));

            var meshLow = (VJHiRendererTriangleMeshSlice**)slices;
            var meshHigh = meshLow + 1;
            Assert.True(Module1.IsMeshSliceLess(null, meshLow, meshHigh));
            Assert.False(Module1.IsMeshSliceLess(null, meshHigh, meshLow));
            Assert.False(Module1.IsMeshSliceLess(null, meshHigh, meshHigh));
        }

        [Fact]
        public void ArrayHeadersLinkAndFlagTheirObjects()
        {
            // Per kind: a header whose slots 1 and 2 point at framework objects (12-byte headers).
            int* block = stackalloc int[18];
            // Kind 0 uses ArrayHeaderLe and kind 1 uses ObjectRecordLg, each with its own nine
            // ints.
            for (int kind = 0; kind < 2; kind++)
            {
                // The header takes three ints, and the two objects of three ints each follow at
                // header + 3 and header + 6.
                int* header = block + kind * 9, first = header + 3, second = header + 6;
                header[2] = (int)second;
                second[0] = 1;
                for (int withFirst = 0; withFirst < 2; withFirst++)
                {
                    // With withFirst 0, slot 1 is zero; with 1, it points at first.
                    header[1] = withFirst * (int)first;
                    if (kind == 0)
                    {
                        // Release and then Free, in that order, on the same header.
                        Module1.ReleaseArrayLe((ArrayHeaderLe*)header);
                        Module1.FreeArrayLe((ArrayHeaderLe*)header);
                    }
                    else
                    {
                        Module1.ReleaseArrayLg((ObjectRecordLg*)header);
                        Module1.FreeArrayLg((ObjectRecordLg*)header);
                    }
                    // With no first object, second stays {1, 0, 0}; with one, its slot 0 goes from
                    // 1 to 2 and its slot 2 becomes 1.
                    Assert.Equal(withFirst == 0 ? new[] { 1, 0, 0 } : new[] { 2, 0, 1 }, Ints(second, 0, 1, 2));
                }
                // After the pass with a first object, first's slot 1 holds second's address and
                // its slot 2 holds 1.
                Assert.Equal(new[] { 0, (int)second, 1 }, Ints(first, 0, 1, 2));
            }
        }

        // ---- Native value copies ----

        [Fact]
        public void PlainValuesAreCopied()
        {
            // Three source/target pairs: values 0 and 1, 2 and 3, 4 and 5.
            long* values = stackalloc long[6];
            *(char*)values = 'ř';
            values[2] = 0x1122334455667788;
            values[4] = 0x0BADF00D;

            // AssignFrom takes the target first and the source second.
            QChar.AssignFrom((QChar*)(values + 1), (QChar*)values);
            QColor.AssignFrom((QColor*)(values + 3), (QColor*)(values + 2));
            NativeHandle.AssignFrom((NativeHandle*)(values + 5), (NativeHandle*)(values + 4));

            Assert.Equal('ř', *(char*)(values + 1));
            Assert.Equal(0x1122334455667788, values[3]);
            Assert.Equal(0x0BADF00D, values[5]);
        }

        [Fact]
        public void QStringAssignCopiesTheDataAndDestroyReleasesIt()
        {
            // Four bytes for the count plus three UTF-16 characters.
            int* data = (int*)Module1.AllocateMemory(4 + 3 * 2);
            data[0] = 3;
            Marshal.Copy("abc".ToCharArray(), 0, (IntPtr)(data + 1), 3);
            int* slots = stackalloc int[] { (int)data, 0 };
            QString* source = (QString*)slots, target = (QString*)(slots + 1);

            // Assigning gives the target its own nonzero data pointer, different from the
            // source's, holding the same text.
            QString.AssignFrom(target, source);
            Assert.NotEqual(0, slots[1]);
            Assert.NotEqual(slots[0], slots[1]);
            Assert.Equal("abc", Module1.ConvertQStringToString(target));

            // Each Destroy releases its own block and zeroes its slot.
            QString.Destroy(target);
            QString.Destroy(source);
            Assert.Equal(new[] { 0, 0 }, Ints(slots, 0, 1));
        }

        // ---- Landmarks-3D renderer ----

        [Fact]
        public void ReleasingTheLandmarksRendererDeletesItsDisplayListOnce()
        {
            const uint list = 0x4C3D0011u;
            int* renderer = stackalloc int[18];
            // A 12-byte child block with slot 0 set to 1 and slot 1 set to 0.
            int* child = (int*)Module1.AllocateMemory(12);
            child[0] = 1;
            child[1] = 0;
            // The renderer holds 1 at slot 0, the child at slot 1 and the display list at slot 17.
            renderer[0] = 1;
            renderer[1] = (int)child;
            renderer[17] = (int)list;

            // A successful release deletes the list once and zeroes slots 0, 1 and 17.
            Assert.True(Module1.TryReleaseHiRendererLandmarks3D((CJHiRendererLandmarks3D*)renderer));
            Assert.Equal(1, CountDeleted(list));
            Assert.Equal(new[] { 0, 0, 0 }, Ints(renderer, 0, 1, 17));

            // With slot 17 already zero, Destroy does not delete the list again.
            Module1.DestroyHiRendererLandmarks3D((CJHiRendererLandmarks3D*)renderer);
            Assert.Equal(1, CountDeleted(list));
        }

        // ---- rules and error paths ----

        [Fact]
        public void IndexPastThePointVectorIsAnInvalidParameter()
        {
            // The count claims 3 points while begin and end span only 2.
            byte* buffer = stackalloc byte[48];
            float* points = stackalloc float[6];
            float* floats = stackalloc float[3];
            Vector3F* v = (Vector3F*)floats;
            *(float**)(buffer + 36) = points;
            *(float**)(buffer + 40) = points + 6;
            *(int*)(buffer + 28) = 3;
            var geometry = (GeometryBuffer*)buffer;

            // Translate rejects a count larger than the point storage.
            Assert.Throws<ArgumentException>(() => Module1.Translate(geometry, v));
            // Index 2 lies past the two stored points, and -1 is negative.
            Assert.Throws<ArgumentException>(() => Module1.GetGeometryVertex(geometry, v, 2));
            Assert.Throws<ArgumentException>(() => Module1.GetGeometryVertex(geometry, v, -1));
            *(int*)(buffer + 36) = 0;
            // With begin zero, even index 0 is rejected.
            Assert.Throws<ArgumentException>(() => Module1.GetGeometryVertex(geometry, v, 0));
        }

        [Fact]
        public void IteratorsOfDifferentOrNoContainersAreRejected()
        {
            // Three iterators on the same node: of container 0x1000, of container 0x2000, of none.
            int* node = stackalloc int[6];
            // Each iterator is a pair {container, node}, and all three use the same node.
            int* iterators = stackalloc int[] { 0x1000, (int)node, 0x2000, (int)node, 0, (int)node };
            var list = (std.SliceSet.const_iterator*)iterators;
            var set = (std.MeshSliceSet.const_iterator*)iterators;

            // Iterators of different containers throw, and one with no container throws even when
            // compared with itself.
            Assert.Throws<ArgumentException>(() => Module1.SliceSetConstIteratorEquals(list, list + 1));
            Assert.Throws<ArgumentException>(() => Module1.SliceSetConstIteratorEquals(list + 2, list + 2));
            Assert.Throws<ArgumentException>(() => Module1.SetConstIteratorEquals(set, set + 1));
            Assert.Throws<ArgumentException>(() => Module1.SetConstIteratorEquals(set + 2, set + 2));
        }

        [Fact]
        public void NormalizingANearZeroVectorLeavesIt()
        {
            // The vector's length is about 5.8e-6, and the test expects normalization to leave it
            // as it is.
            float* point = stackalloc float[] { 5e-6f, -3e-6f, 0 };
            Module1.NormalizeFloatVector3((Point3F*)point);
            Assert.Equal(new[] { 5e-6f, -3e-6f, 0 }, Floats(point, 3));
        }

        [Fact]
        public void PointInsideBoxIncludesFacesAndExcludesNaN()
        {
            float* block = stackalloc float[9];
            Vector3F* point = (Vector3F*)block, min = point + 1, max = point + 2;
            Set(min, 0f, 10, 20, 1, 11, 21);

            // Points on the min and max faces count as inside.
            Set(point, 0f, 10, 20);
            Assert.True(Module1.IsPointInsideBox(point, min, max));
            Set(point, 1f, 11, 21);
            Assert.True(Module1.IsPointInsideBox(point, min, max));
            // A NaN coordinate is outside because every comparison with NaN is false.
            Set(point, 0.5f, float.NaN, 20.5f);
            Assert.False(Module1.IsPointInsideBox(point, min, max));
        }
    }
}
