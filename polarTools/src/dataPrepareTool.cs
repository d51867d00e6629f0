/*
 * Turns a matrix of magnitude spectra, one per mrd row and prl column, into a grid of 3D points,
 * and averages spectrum bins into bands. prepareBaloonData averages each spectrum around one bin
 * and normalizes each row by its first column. It then converts the values to dB against the
 * global maximum, rescales them and fills unmeasured rows through copyMirrorData before building
 * points. copyMirrorData and both copyQuarter overloads treat the first dimension as four equal
 * quarters and copy or mirror rows in place, chosen by the cbStatus flags. averageTo24thOct
 * averages bin magnitudes into bands centred on the values in row 0 of bandsSetup.
 */
using System;
using System.Linq;

using System.Drawing.Drawing2D;


namespace polarTools
{
    public class dataPrepareTool
    {
        /// <summary>
        /// Returns pointMatrix[prl, mrd]; rows whose first spectrum is null are skipped while
        /// averaging and get their values only from copyMirrorData.
        /// </summary>
        public static Point3[,] prepareBaloonData(int fIndex, int bwIndex, double[,][] magMatrix,int[] cbStatus, float MinGraph, double rMrd, double rPrl)
        {
            int width = 1;
            int fIndexB = fIndex;
            // Picks the half-width of the averaging window and maps fIndex to the centre bin; e.g.
            // bwIndex 3 with fIndex 2 gives width 4 and fIndexB 2*4*2+4 = 20, so bins 16..24 are
            // averaged, while any other bwIndex keeps width 1 and fIndexB = fIndex.
            switch (bwIndex)
            {
                case 0:
                    width = 0;
                    fIndexB = fIndex;
                    break;
                case 1:
                    width = 1;
                    fIndexB = fIndex * width * 2;
                    break;
                case 2:
                    width = 2;
                    fIndexB = fIndex * width * 2;
                    break;
                case 3:
                    width = 4;
                    fIndexB = fIndex * width * 2 + width;
                    break;
                case 4:
                    width = 12;
                    fIndexB = fIndex * width * 2 + width;
                    break;
            }
            var magMatrixAtCustomFreq = new double[magMatrix.GetLength(0), magMatrix.GetLength(1)];

            // Starts at 0 and takes every normalized value, so later ratios never exceed 1 for
            // non-negative magnitudes.
            double maxMag = 0;
            for (int i = 0; i < magMatrix.GetLength(0); i++) // rows - mrd 
            {
                if (magMatrix[i, 0] != null)
                {
                    for (int j = 0; j < magMatrix.GetLength(1); j++) // columns - prl 
                    {
                        double avgMag = 0;
                        // The window is clipped to the spectrum bounds, but the divisor below
                        // stays width*2+1, so a clipped window sums fewer bins over the same
                        // count.
                        int from = Math.Max(0, fIndexB - width);
                        int to = Math.Min(magMatrix[i, j].Length - 1, fIndexB + width);
                        for (int k = from; k <= to; k++)
                        {
                            avgMag += magMatrix[i, j][k];
                        }

                        avgMag = avgMag / (width * 2 + 1);
                        magMatrixAtCustomFreq[i, j] = avgMag;
                    }
                    // Each row is scaled by its column-0 value; a zero there leaves the row
                    // unscaled but still counted in maxMag.
                    var NormVal = magMatrixAtCustomFreq[i, 0];
                    for (int j = 0; j < magMatrix.GetLength(1); j++) // normalize per mrd
                    {
                        if (NormVal != 0)
                            magMatrixAtCustomFreq[i, j] = magMatrixAtCustomFreq[i, j] / NormVal;
                        maxMag = Math.Max(maxMag, magMatrixAtCustomFreq[i, j]);
                    }
                }
            }

            for (int i = 0; i < magMatrix.GetLength(0); i++) // rows - mrd 
            {
                if (magMatrix[i, 0] != null)
                {
                    for (int j = 0; j < magMatrix.GetLength(1); j++) // columns - prl 
                    {
                        double ratio = magMatrixAtCustomFreq[i, j] / maxMag;
                        // A ratio of 0 gives negative infinity here, which the clamp below raises
                        // to MinGraph.
                        double level = 20 * Math.Log10(ratio);
                        level = Math.Max((float)level,MinGraph);
                        // For a negative MinGraph this maps MinGraph dB to 0 and 0 dB to 1; e.g.
                        // MinGraph -40 and level -10 give (-40+10)/-40 = 0.75.
                        level = (MinGraph - level) / MinGraph;
                        magMatrixAtCustomFreq[i, j] = level;
                    }
                }
            }

            // Flag 0 makes copyMirrorData fill rows of the double matrix in place and return it,
            // hence the cast.
            magMatrixAtCustomFreq = (double[,])copyMirrorData(cbStatus, magMatrixAtCustomFreq, magMatrix, 0);
            Point3[,] pointMatrix = new Point3[magMatrix.GetLength(1), magMatrix.GetLength(0)]; //pointMatrix[prlSteps, mrdSteps]

            for (int i = 0; i < magMatrix.GetLength(0); i++) // rows - mrd 
            {
                for (int j = 0; j < magMatrix.GetLength(1); j++) // columns - prl 
                {
                    // The scaled level is passed with the row index times rMrd and the column
                    // index times rPrl; rows never filled stay 0.
                    pointMatrix[j, i] = Matrix3.Spherical((float)magMatrixAtCustomFreq[i, j], (float)(i * rMrd), (float)(j*rPrl));
                }
            }
            return pointMatrix;
        }

        /// <summary>
        /// Fills quarters of the first dimension from the ones flagged in cbStatus, working on
        /// magMatrixAtCustomFreq when flag is 0 and on matrix when flag is 1, and returns whichever
        /// was chosen as object.
        /// </summary>
        public static object copyMirrorData(int[] cbStatus, double[,] magMatrixAtCustomFreq, double[,][] matrix, int flag)
        {
            // A sum of 4 means every quarter is present, and a sum of 3 matches no branch, so both
            // return the data unchanged.
            if (cbStatus.Sum() != 4)
            {
                var selectedFocus = cbStatus.Sum();
                // With one flag set, that quarter is copied into the other three, mirrored into
                // its neighbours and copied straight into the opposite one.
                if (selectedFocus == 1)
                {
                    for (int j = 0; j < cbStatus.Length; j++)
                    {
                        if (cbStatus[j] == 1)
                        {
                            if (flag == 0)
                            {
                                magMatrixAtCustomFreq = copyQuarter(magMatrixAtCustomFreq, (j + 1) % 4, j);
                                magMatrixAtCustomFreq = copyQuarter(magMatrixAtCustomFreq, (j + 2) % 4, j);
                                magMatrixAtCustomFreq = copyQuarter(magMatrixAtCustomFreq, (j + 3) % 4, j);
                            }
                            else if (flag == 1)
                            {
                                matrix = copyQuarter(matrix, (j + 1) % 4, j);
                                matrix = copyQuarter(matrix, (j + 2) % 4, j);
                                matrix = copyQuarter(matrix, (j + 3) % 4, j);
                            }
                            break;
                        }
                    }
                }
                else if (selectedFocus == 2)
                {
                    for (int j = 0; j < cbStatus.Length; j++)
                    {
                        // Only a pair of adjacent flags, including 3 with 0, matches; quarter j
                        // fills j+3 and j+1 fills j+2, while a diagonal pair copies nothing.
                        if (cbStatus[j] == 1 && cbStatus[(j + 1) % 4] == 1)
                        {
                            if (flag == 0)
                            {
                                magMatrixAtCustomFreq = copyQuarter(magMatrixAtCustomFreq, (j + 3) % 4, j);
                                magMatrixAtCustomFreq = copyQuarter(magMatrixAtCustomFreq, (j + 2) % 4, (j + 1) % 4);
                            }
                            else if (flag == 1)
                            {
                                matrix = copyQuarter(matrix, (j + 3) % 4, j);
                                matrix = copyQuarter(matrix, (j + 2) % 4, (j + 1) % 4);
                            }
                        }
                    }
                }
                else if (selectedFocus == 0)
                {
                    // With no flags set, the last row whose first spectrum is non-null, or row 0
                    // if none, is copied to every other row.
                    var srcRow = 0;
                    for (int j = 0; j < matrix.GetLength(0); j++)
                        if (matrix[j, 0] != null)
                            srcRow = j;

                    for (int j = 0; j < matrix.GetLength(0); j++)
                    {
                        if (j != srcRow)
                        {
                            for (int k = 0; k < matrix.GetLength(1); k++)
                            {
                                if (flag == 0)
                                    magMatrixAtCustomFreq[j, k] = magMatrixAtCustomFreq[srcRow, k];
                                else if (flag == 1)
                                    matrix[j, k] = matrix[srcRow, k];
                            }
                        }
                    }
                }
            }
            if (flag == 0)
                return magMatrixAtCustomFreq;
            else
                return matrix;
        }

        /// <summary>
        /// Quarters hold numRows/4 rows and each copy writes numRows/4+1 rows, sharing the boundary
        /// row, with indices wrapped by modulo.
        /// </summary>
        private static double[,] copyQuarter(double[,] magMatrixAtF, int dest, int source)
        {
            int numRows = magMatrixAtF.GetLength(0);
            // Odd dest+source means adjacent quarters, copied in reverse order; e.g. numRows 36,
            // source 0, dest 1 writes row 18 from 0 down to row 9 from 9.
            if ((dest + source) % 2 == 1)
            {
                for (int j = 0; j <= numRows / 4; j++)
                {
                    for (int i = 0; i < magMatrixAtF.GetLength(1); i++)
                    {
                        magMatrixAtF[(dest * numRows / 4 + numRows / 4 - j) % numRows, i] = magMatrixAtF[(source * numRows / 4 + j) % numRows, i];
                    }
                }
            }
            else
            {
                // Opposite quarters copy in the same order; source 0 and dest 2 with 36 rows write
                // rows 18..27 from rows 0..9.
                for (int j = 0; j <= numRows / 4; j++)
                {
                    for (int i = 0; i < magMatrixAtF.GetLength(1); i++)
                    {
                        magMatrixAtF[(dest * numRows / 4 + j) % numRows, i] = magMatrixAtF[(source * numRows / 4 + j) % numRows, i];
                    }
                }
            }
            return magMatrixAtF;
        }

        /// <summary>
        /// Same index pattern as the double overload, but it assigns array references, so
        /// destination rows end up sharing the source rows' spectrum arrays.
        /// </summary>
        private static double[,][] copyQuarter(double[,][] irMatrix, int dest, int source)
        {
            int numRows = irMatrix.GetLength(0);
            if ((dest + source) % 2 == 1)
            {
                for (int j = 0; j <= numRows / 4; j++)
                {
                    for (int i = 0; i < irMatrix.GetLength(1); i++)
                    {
                        irMatrix[(dest * numRows / 4 + numRows / 4 - j) % numRows, i] = irMatrix[(source * numRows / 4 + j) % numRows, i];
                    }
                }
            }
            else
            {
                for (int j = 0; j <= numRows / 4; j++)
                {
                    for (int i = 0; i < irMatrix.GetLength(1); i++)
                    {
                        irMatrix[(dest * numRows / 4 + j) % numRows, i] = irMatrix[(source * numRows / 4 + j) % numRows, i];
                    }
                }
            }
            return irMatrix;
        }

        /// <summary>
        /// Assumes fRI is sorted by ascending freq; a single forward pass assigns each bin to the
        /// first band whose upper edge lies above it.
        /// </summary>
        public static double[] averageTo24thOct(complexTool.freqRealImg[] fRI, double fs, int N, double[][] bands)
        {
            double[] avg = new double[bands[0].Length];
            double[] fUp = new double[bands[0].Length];
            double[] magArr = new double[bands[0].Length];

            for (int b1 = 0; b1 < bands[0].Length; b1++)
            {
                double oct24 = Math.Pow(2, 1.0 / 48);
                // Each band's upper edge is its centre times 2^(1/48), half of a 24th of an
                // octave; e.g. 1000 gives about 1014.5.
                fUp[b1] = bands[0][b1] * oct24;
            }

            int j = 0;
            for (int i = 0; i < fRI.Length; i++)
            {
                int cnt = 0;

                // The scan stops at the last bin, so bands above the highest bin frequency stay 0.
                while (i < fRI.Length && fRI[i].freq < fUp[j])
                {
                    magArr[j] += complexTool.cplxN.Mag(fRI[i].amp); // accumulate
                    i++;
                    cnt++;
                }
                // -1 marks a band with no bins, filled from the band above after the scan.
                if (cnt == 0)
                    magArr[j] = -1;
                else
                    magArr[j] /= cnt;

                j++;

                // The while loop already moved past the first bin outside this band, so the step
                // back keeps the for loop's increment from skipping it.
                i--;

                if (j == fUp.Length)
                {
                    break;
                }
            }
            // Walks from index length-3 down to 0, copying the next higher band into each -1
            // entry, so a run of empty bands takes the value of the first filled band above it.
            for (int i = 2; i < bands[0].Length; i++)
            {
                if (magArr[bands[0].Length - i - 1] < 0)
                {
                    magArr[bands[0].Length - i - 1] = magArr[bands[0].Length - i];
                }
            }
            return magArr;
        }

        /// <summary>
        /// Returns five ascending lists of band centre frequencies, each later list sparser than
        /// the one before; averageTo24thOct reads only the first.
        /// </summary>
        public static double[][] bandsSetup()
        {
            double[][] dOct = new double[5][];
            dOct[0] =  new double[] { 22.4, 23, 23.6, 24, 25, 25.8, 26.5, 27.2, 28, 29, 30, 30.7, 31.5, 32.5, 33.5, 34.5, 35.5, 36.5, 37.5, 38.7, 40, 41.2, 42.5, 43.7, 45, 46.2, 47.5, 48.7, 50, 51.5, 53, 54.5, 56, 58, 60, 61.5, 63, 65, 67, 69, 71, 73, 75, 77.5, 80, 82.5, 85, 87.5, 90, 92.5, 95, 97.5, 100, 103, 106, 109, 112, 115, 118, 122, 125, 128, 132, 136, 140, 145, 150, 155, 160, 165, 170, 175, 180, 185, 190, 195, 200, 206, 212, 218, 224, 230, 236, 240, 250, 258, 265, 272, 280, 290, 300, 307, 315, 325, 335, 345, 355, 365, 375, 387, 400, 412, 425, 437, 450, 462, 475, 487, 500, 515, 530, 545, 560, 580, 600, 615, 630, 650, 670, 690, 710, 730, 750, 775, 800, 825, 850, 875, 900, 925, 950, 975, 1000, 1030, 1060, 1090, 1120, 1150, 1180, 1220, 1250, 1280, 1320, 1360, 1400, 1450, 1500, 1550, 1600, 1650, 1700, 1750, 1800, 1850, 1900, 1950, 2000, 2060, 2120, 2180, 2240, 2300, 2360, 2400, 2500, 2580, 2650, 2720, 2800, 2900, 3000, 3070, 3150, 3250, 3350, 3450, 3550, 3650, 3750, 3870, 4000, 4120, 4250, 4370, 4500, 4620, 4750, 4870, 5000, 5150, 5300, 5450, 5600, 5800, 6000, 6150, 6300, 6500, 6700, 6900, 7100, 7300, 7500, 7750, 8000, 8250, 8500, 8750, 9000, 9250, 9500, 9750, 10000, 10300, 10600, 10900, 11200, 11500, 11800, 12200, 12500, 12800, 13200, 13600, 14000, 14500, 15000, 15500, 16000, 16500, 17000, 17500, 18000, 18500, 19000, 19500, 20000, 20600, 21200, 21800, 22400 };
            dOct[1] =  new double[] { 22.4, 23.6, 25, 26.5, 28, 30, 31.5, 33.5, 35.5, 37.5, 40, 42.5, 45, 47.5, 50, 53, 56, 60, 63, 67, 71, 75, 80, 85, 90, 95, 100, 106, 112, 118, 125, 132, 140, 150, 160, 170, 180, 190, 200, 212, 224, 236, 250, 265, 280, 300, 315, 335, 355, 375, 400, 425, 450, 475, 500, 530, 560, 600, 630, 670, 710, 750, 800, 850, 900, 950, 1000, 1060, 1120, 1180, 1250, 1320, 1400, 1500, 1600, 1700, 1800, 1900, 2000, 2120, 2240, 2360, 2500, 2650, 2800, 3000, 3150, 3350, 3550, 3750, 4000, 4250, 4500, 4750, 5000, 5300, 5600, 6000, 6300, 6700, 7100, 7500, 8000, 8500, 9000, 9500, 10000, 10600, 11200, 11800, 12500, 13200, 14000, 15000, 16000, 17000, 18000, 19000, 20000, 21200, 22400 };
            dOct[2] =  new double[] { 22.4, 25, 28, 31.5, 35.5, 40, 45, 50, 56, 63, 71, 80, 90, 100, 112, 125, 140, 160, 180, 200, 224, 250, 280, 315, 355, 400, 450, 500, 560, 630, 710, 800, 900, 1000, 1120, 1250, 1400, 1600, 1800, 2000, 2240, 2500, 2800, 3150, 3550, 4000, 4500, 5000, 5600, 6300, 7100, 8000, 9000, 10000, 11200, 12500, 14000, 16000, 18000, 20000, 22400 };
            dOct[3] =  new double[] { 25, 31.5, 40, 50, 63, 80, 100, 125, 160, 200, 250, 315, 400, 500, 630, 800, 1000, 1250, 1600, 2000, 2500, 3150, 4000, 5000, 6300, 8000, 10000, 12500, 16000, 20000 };
            dOct[4] =  new double[] { 31.5, 63, 125, 250, 500, 1000, 2000, 4000, 8000, 16000 };
            return dOct;
        }
    }
}
