/*
 * Converts the per-load-case numeric rows held by a PltFile into the typed record lists of an
 * NrResult. The constructor stores the file and the model. Exec then builds a new result and runs
 * the five Set methods in turn. Each method walks one dictionary keyed by load-case number,
 * resolves that number to an analysis case through the model, and reads each row of doubles by
 * position into one record. Any exception during conversion becomes a return code of 1, with its
 * text added to the error message.
 */
using System;
using System.Collections.Generic;

namespace PELTERA.Stan.Convert {
    /// <summary>
    /// PltFile => NrResult
    /// </summary>
    public class SetNrResultPltFile {
        /// <summary>
        /// PltFile
        /// </summary>
        private PltFile pltFile;

        /// <summary>
        /// StanModel
        /// </summary>
        private StanModel stanModel;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_pltData">PltFile</param>
        /// <param name="model">StanModel</param>
        public SetNrResultPltFile(PltFile _pltData, StanModel model) {
            // Both references are kept as given and only read later by Exec and its helpers;
            // nothing here checks them for null.
            this.pltFile = _pltData;
            this.stanModel = model;
        } // constructor

        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="errorMessage">errorMessage</param>
        /// <param name="result">result content read</param>
        /// <returns>0:OK,1:NG</returns>
        public int Exec(ref string errorMessage, ref NrResult result) {
            int ret = 0;
            // The caller's result is replaced with a fresh object before any step runs, so on
            // failure the caller holds a partly filled result rather than its previous one.
            result = new NrResult();
            try {
                // Each helper fills its own list, so this order only decides how much of the
                // result is filled before an exception stops the remaining steps.
                SetNrMemberStress(result);  // MemberStress[]
                SetNrWallStress(result);    // WallStress[]
                SetNrNodeDisplacement(result);    // NodeDisplacement[]
                SetNrReaction(result);    // Reaction[]
                SetNrTrussStress(result);   // TrussStress[]
                // Counts and component data are copied only after every list has been built; an
                // exception in any helper leaves these unset.
                result.MemberNum = pltFile.MemberNum;
                result.TrussNum = pltFile.TrussNum;
                result.MemberComponents = pltFile.MemberComponents;
            } catch(Exception ex) {
                ret = 1;
                // The message is appended to, not overwritten, so text the caller already put in
                // errorMessage is kept.
                errorMessage += ex.ToString();
            }
            return ret;
        } // Exec

        /// <summary>
        /// SetNrMemberStress
        /// </summary>
        /// <param name="result"></param>
        private void SetNrMemberStress(NrResult result) {
            result.MemberStresses = new List<NrMemberStress>();
            foreach(int num in pltFile.Frames.Keys) {   // cases
                // The analysis case is resolved once per load-case key and shared by every row
                // under that key.
                var lcase = NrCalcUtility.GeteAnalysisCase(stanModel, num);
                foreach(List<double> list in pltFile.Frames[num]) { // members
                    NrMemberStress data = new NrMemberStress();
                    int i = 0;
                    data.LoadCase = lcase;
                    data.LoadCaseNum = num;
                    // Rows are read by position: index 0 is the member number, truncated to int,
                    // indices 1–6 are the i-end values, 7–12 the j-end values and 13–15 the centre
                    // moments, so a row needs at least 16 values or the index exception reaches
                    // the catch in Exec.
                    data.MemberNum = (int)list[i];
                    data.i_AxialForce = list[++i];
                    data.i_Shear_y = list[++i];
                    data.i_Shear_z = list[++i];
                    data.i_Moment_x = list[++i];
                    data.i_Moment_y = list[++i];
                    data.i_Moment_z = list[++i];
                    // The j-end axial force is stored with its sign flipped, for example 12.5 in
                    // the row becomes -12.5; no other value in the row is negated.
                    data.j_AxialForce = list[++i] * -1;
                    data.j_Shear_y = list[++i];
                    data.j_Shear_z = list[++i];
                    data.j_Moment_x = list[++i];
                    data.j_Moment_y = list[++i];
                    data.j_Moment_z = list[++i];
                    data.c_Moment_x = list[++i];
                    data.c_Moment_y = list[++i];
                    data.c_Moment_z = list[++i];
                    result.MemberStresses.Add(data);
                } // members
            } // cases
        } // SetNrMemberStress

        /// <summary>
        /// SetNrWallStress
        /// </summary>
        /// <param name="result"></param>
        private void SetNrWallStress(NrResult result) {
            result.WallStresses = new List<NrWallStress>();
            foreach(int num in pltFile.Walls.Keys) {    // Cases
                var lcase = NrCalcUtility.GeteAnalysisCase(stanModel, num);
                foreach(List<double> list in pltFile.Walls[num]) {  // Members
                    NrWallStress data = new NrWallStress();
                    int i = 0;
                    data.LoadCase = lcase;
                    data.LoadCaseNum = num;
                    // Index 0 is the member number, and indices 1–4 hold shear, axial force and
                    // the lower and upper moments.
                    data.MemberNum = (int)list[i];
                    data.Shear_y = list[++i];
                    data.AxialForce = list[++i];
                    data.l_Moment_z = list[++i];
                    data.u_Moment_z = list[++i];
                    // Skips indices 5–8: i is 4 here, becomes 8, and each ++i then reads 9–12 for
                    // the four corner stresses, so a wall row needs at least 13 values.
                    i += 4;
                    data.LowerLeft_Stress_v = list[++i];
                    data.LowerRight_Stress_v = list[++i];
                    data.UpperLeft_Stress_v = list[++i];
                    data.UpperRight_Stress_v = list[++i];
                    result.WallStresses.Add(data);
                } // Members
            } // Cases
        } // SetNrWallStress

        /// <summary>
        /// SetNrNodeDisplacement
        /// </summary>
        /// <param name="result"></param>
        private void SetNrNodeDisplacement(NrResult result) {
            result.NodeDisplacements = new List<NrNodeDisplacement>();
            foreach(int num in pltFile.Nodes.Keys) {    // cases
                var lcase = NrCalcUtility.GeteAnalysisCase(stanModel, num);
                foreach(List<double> list in pltFile.Nodes[num]) { // nodes
                    NrNodeDisplacement data = new NrNodeDisplacement();
                    int i = 0;
                    data.LoadCase = lcase;
                    data.LoadCaseNum = num;
                    // Index 0 is the node number, followed by three displacements and three
                    // rotations at indices 1–6, so a row needs at least 7 values.
                    data.NodeNum = (int)list[i];
                    data.Displacement_x = list[++i];
                    data.Displacement_y = list[++i];
                    data.Displacement_z = list[++i];
                    data.Rotation_x = list[++i];
                    data.Rotation_y = list[++i];
                    data.Rotation_z = list[++i];
                    result.NodeDisplacements.Add(data);
                } // nodes
            } // cases
        } // SetNrNodeDisplacement

        /// <summary>
        /// SetNrReaction
        /// </summary>
        /// <param name="result"></param>
        private void SetNrReaction(NrResult result) {
            result.Reactions = new List<NrReaction>();
            foreach(int num in pltFile.Reactions.Keys) {  // cases
                var lcase = NrCalcUtility.GeteAnalysisCase(stanModel, num);
                foreach(List<double> list in pltFile.Reactions[num]) { // nodes
                    NrReaction data = new NrReaction();
                    int i = 0;
                    data.LoadCase = lcase;
                    data.LoadCaseNum = num;
                    // Same layout as a node row: node number at index 0, then three forces and
                    // three moments at indices 1–6.
                    data.NodeNum = (int)list[i];
                    data.ReactionX = list[++i];
                    data.ReactionY = list[++i];
                    data.ReactionZ = list[++i];
                    data.ReactionXR = list[++i];
                    data.ReactionYR = list[++i];
                    data.ReactionZR = list[++i];
                    result.Reactions.Add(data);
                } // nodes
            } // cases
        } // SetNrReaction

        private void SetNrTrussStress(NrResult result) {
            foreach(int num in pltFile.Trusses.Keys) {
                var lcase = NrCalcUtility.GeteAnalysisCase(stanModel, num);
                foreach(List<double> list in pltFile.Trusses[num]) {
                    NrTrussStress data = new NrTrussStress();
                    int i = 0;
                    data.LoadCase = lcase;
                    data.LoadCaseNum = num;
                    // A truss row contributes only its member number at index 0 and its axial
                    // force at index 1; any further values in the row are ignored.
                    data.MemberNum = (int)list[i];
                    data.AxialForce = list[++i];
                    result.TrussStresses.Add(data);
                } // members
            } // cases
        } // SetNrTrussStress

    } // class SetNrResultPltFile
}
